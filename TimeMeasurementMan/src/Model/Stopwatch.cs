using System;

namespace TimeMeasurementMan.Model
{
	/// <summary>
	/// Stopwatch の概　　要:ストップウォッチ機能を管理するクラスです。
	/// Stopwatch の説　　明:
	/// ストップウォッチの機能を実装して管理します。
	/// 計測を一時的に止められるように、一時停止機能を
	/// Pause()という名前でつけました。
	/// </summary>

	public class Stopwatch
	{
		private bool active;
		private bool paused;
		private System.DateTime startTime;
		private System.DateTime stopTime;
		private System.DateTime pauseTime;
		private System.TimeSpan pauseSpan;

		/// <summary>
		/// Stopwatch の機　　能:コンストラクタです。
		/// Stopwatch の説　　明:
		/// ストップウォッチのインスタンス生成時に、インスタンス
		/// 生成時の時間で初期化する。
		/// </summary>
		public Stopwatch()
		{
			Reset();
		}

		/// <summary>
		/// Stopwatch の機　　能:Stopwatch.Activeプロパティをtrueにする。<br>
		/// Stopwatch の機　　能:一時停止中でない場合、<br>
		/// Stopwatch の機　　能:開始時刻を現在時刻にして起動する。
		/// Stopwatch の説　　明:
		/// 一時停止中の場合は、一時停止していた時間を加算して再開します。<br>
		/// StopwatchインスタンスのActiveプロパティをtrueに変更する。
		/// </summary>
		public void Start()
		{
			if (paused)
			{
				// Resuming from a pause adds the paused interval to pauseSpan and keeps startTime.
				pauseSpan += System.DateTime.Now - pauseTime;
			}
			else
			{
				// Calling Start while running and not paused restarts from now, discarding the
				// elapsed time.
				startTime = pauseTime = System.DateTime.Now;
				pauseSpan = new System.TimeSpan(0);
				active = true;
			}
			paused = false;
		}

		/// <summary>
		/// Stopwatch の機　　能:Stopwatch.Activeプロパティをtrueのままで、<br>
		/// Stopwatch の機　　能:タイマーの時間だけを止めて一時停止を行う。
		/// Stopwatch の説　　明:
		/// 起動したままタイマーのみ停止を行います。
		/// </summary>
		public void Pause()
		{
			if (!paused)
			{
				pauseTime = System.DateTime.Now;
			}
			paused = true;
		}

		/// <summary>
		/// Stopwatch の機　　能:Stopwatch.Activeプロパティをfalseにしてストップ
		/// Stopwatch の説　　明:
		/// 一時停止中であれば一時停止時間の合計(pauseSpan)に足して、
		/// ストップ(Active=false)させ、ストップタイム(stopTime)を取得する。
		/// </summary>
		public void Stop()
		{
			stopTime = System.DateTime.Now;
			if (paused)
			{
				// A pause still open at Stop is folded in, so the lap time after stopping excludes
				// it.
				pauseSpan += stopTime - pauseTime;
			}
			active = false;
			paused = false;
		}

		/// <summary>
		/// Stopwatch の機　　能:Paused Active = falseにしてリセット
		/// Stopwatch の説　　明:
		/// 再び起動できる状態にリセットを行う。
		/// Paused、Activeプロパティをfalseにして、現在時刻でリセットを行う。
		/// </summary>
		public void Reset()
		{
			active = false;
			paused = false;
			startTime = System.DateTime.Now;
			stopTime = startTime;			
			pauseTime = startTime;
			pauseSpan = new System.TimeSpan(0);
		}

		/// <summary>
		/// Stopwatch の機　　能:ラップタイムを取得する
		/// Stopwatch の説　　明:
		/// 起動から現在時刻までの時間を、一時停止していた時間を除いて取得する
		/// </summary>
		public System.TimeSpan GetLapTime()
		{
			// 現在時刻を取得する
			System.DateTime now = System.DateTime.Now;			
			// For example, with a start at 0 s, a pause from 30 s to 40 s and a reading at 60 s,
			// the result is 60 − 10 = 50 s. A reading taken while paused at 35 s gives 35 − 0 − 5
			// = 30 s.
			return (active ? now : stopTime) - startTime - pauseSpan - 
				((active && paused) ? now - pauseTime : new System.TimeSpan(0));
		}

		/// <summary>
		/// Stopwatch の機　　能:スタート時刻プロパティ
		/// Stopwatch の説　　明:
		/// startTimeプロパティを公開する。読取専用となる。
		/// タイマー開始時刻を取得
		/// </summary>
		public System.DateTime StartTime
		{
			get{return startTime;}
		}

		/// <summary>
		/// Stopwatch の機　　能:アクティブプロパティ
		/// Stopwatch の説　　明:
		/// activeプロパティを公開する。
		/// true/falseで記憶しているプロパティ。
		/// false=未起動・ストップ、true=起動中・ポーズ中。
		/// </summary>
		public bool Active
		{
			get{return active;}
			// Setting true calls Start and false calls Stop, so assigning true to a running,
			// unpaused watch restarts it.
			set{if(value){Start();}else{Stop();}}
		}

		/// <summary>
		/// Stopwatch の機　　能:ポーズプロパティ
		/// Stopwatch の説　　明:
		/// pausedプロパティを公開する。読取専用になる
		/// </summary>
		public bool Paused
		{
			get{return paused;}
		}

	}
}
