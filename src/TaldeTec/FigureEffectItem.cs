using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Unlock effect flown onto a figure: the trail part while the caller tweens it, then the
    /// burst on arrival. Re-enabling a part restarts its particles.
    /// </summary>
    public class FigureEffectItem : MonoBehaviour
    {
        [SerializeField] private GameObject _move;
        [SerializeField] private GameObject _end;

        public void PlayMove()
        {
            _end.SetActive(false);
            _move.SetActive(true);
        }

        public void PlayEnd()
        {
            _move.SetActive(false);
            _end.SetActive(true);
        }
    }
}
