/*
 * Measures how long a module is open: Update adds Time.deltaTime while timing is on, StartTiming
 * resets the count to zero, and StopTiming logs the total. Instance holds the most recently
 * awakened copy.
 */
using UnityEngine;
using Debug = UnityEngine.Debugger;

namespace FensaBex.Common
{
	public class DurationHelp : MonoBehaviour
	{
		public static DurationHelp Instance { private set; get; }
		private float _stayDuration;
		private bool _isStartTiming;
		public void Awake()
		{
			Instance = this;
		}

		public void Update()
		{
			if (_isStartTiming == false)
				return;
			_stayDuration += Time.deltaTime;
		}

		public void StartTiming()
		{
			_stayDuration = 0;
			_isStartTiming = true;
		}

		public void StopTiming()
		{
			_isStartTiming = false;
			Debug.Log($"该模块时长：{_stayDuration}");
		}
	}
}
