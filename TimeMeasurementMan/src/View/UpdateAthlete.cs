namespace TimeMeasurementMan.View
{
	/// <summary>選手情報更新時に発生するイベントデリゲート</summary>
	public delegate void UpdateAthlete();
}
