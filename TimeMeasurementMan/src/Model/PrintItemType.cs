namespace TimeMeasurementMan.Model
{
    /// <summary>
    /// 証明書に印字するアイテムのタイプを表す列挙値
    /// </summary>
    public enum PrintItemType
    {
        /// <summary>テキスト</summary>
        Text = 0,
        /// <summary>大会名</summary>
        Title = 1,
        /// <summary>順位</summary>
        Rank = 2,
        /// <summary>記録(ChipTime)</summary>
        Time = 3,
        /// <summary>出走メンバー(小学生リレー時)</summary>
        Members = 4,
        /// <summary>賞タイトル１</summary>
        AwardTitle1 = 5,
        /// <summary>賞タイトル２</summary>
        AwardTitle2 = 6,
        /// <summary>賞タイトル３</summary>
        AwardTitle3 = 7,
        /// <summary>賞タイトル４</summary>
        AwardTitle4 = 8,
        /// <summary>賞タイトル５</summary>
        AwardTitle5 = 9,
        /// <summary>賞順位１</summary>
        AwardRank1 = 10,
        /// <summary>賞順位２</summary>
        AwardRank2 = 11,
        /// <summary>賞順位３</summary>
        AwardRank3 = 12,
        /// <summary>賞順位４</summary>
        AwardRank4 = 13,
        /// <summary>賞順位５</summary>
        AwardRank5 = 14,
        /// <summary>賞出走メンバー１(小学生リレー)</summary>
        AwardMembers1 = 15,
        /// <summary>賞出走メンバー２(小学生リレー)</summary>
        AwardMembers2 = 16,
        /// <summary>賞出走メンバー３(小学生リレー)</summary>
        AwardMembers3 = 17,
        /// <summary>賞出走メンバー４(小学生リレー)</summary>
        AwardMembers4 = 18,
        /// <summary>賞出走メンバー５(小学生リレー)</summary>
        AwardMembers5 = 19,
        /// <summary>選手氏名 姓</summary>
        FamilyName = 20,
        /// <summary>選手氏名 名</summary>
        GivenName = 21,
        /// <summary>選手氏名 姓 + 名</summary>
        FullName = 22,
        /// <summary>選手氏名 姓 + 略称 + 名</summary>
        FullNameWithHonorific = 23,
        /// <summary>選手氏名(カナ) 姓</summary>
        ReadFamilyName = 24,
        /// <summary>選手氏名(カナ) 名</summary>
        ReadGivenName = 25,
        /// <summary>選手氏名(カナ) 姓 + 名</summary>
        ReadFullName = 26,
        /// <summary>性別</summary>
        Gender = 27,
        /// <summary>血液型</summary>
        BloodType = 28,
        /// <summary>年齢</summary>
        Age = 29,
        /// <summary>年齢(括弧付き)</summary>
        AgeWithBracket = 30,
        /// <summary>郵便番号</summary>
        PostalCode = 31,
        /// <summary>住所（１行目）</summary>
        Address1 = 32,
        /// <summary>住所（２行目）</summary>
        Address2 = 33,
        /// <summary>TEL/FAX</summary>
        Phone = 34,
        /// <summary>ゼッケン番号</summary>
        Bib = 35,
        /// <summary>矩形</summary>
        Rectangle = 36
    }
}
