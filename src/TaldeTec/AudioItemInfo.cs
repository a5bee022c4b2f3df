/*
 * Holds the data for one sound-effect playback, including its end callback.
 */
using System;
namespace TaldeTec
{
	/// <summary>
	/// 播放音效数据
	/// </summary>
	public class AudioItemInfo
	{
		public AudioItemType audioItemType;
		public string audioName;
		public Action audioEndCallBack;
		public ArrivePoiType arrivePoiType;
		public int pointId;

	}
}
