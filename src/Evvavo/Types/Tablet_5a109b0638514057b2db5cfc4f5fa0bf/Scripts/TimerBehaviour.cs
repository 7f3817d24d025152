/*
 * Counts game time to an end point set by EnableTimer and raises TimerFinished once when that
 * point is reached.
 */
using System;
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts
{
    /// <summary>
    /// Timer of the tablet: counts the set time down and tells when it is over.
    /// </summary>
    public class TimerBehaviour : MonoBehaviour
    {
        private float _endTime;
        private bool _isRunning;

        public event Action TimerFinished;

        public void EnableTimer(int hours, int minutes)
        {
            // Uses scaled Time.time: 1 hour 30 minutes sets the end 5400 s ahead. Zero fires on
            // the next Update, and a new call restarts the count.
            _endTime = Time.time + hours * 3600f + minutes * 60f;
            _isRunning = true;
        }

        public void DisableTimer()
        {
            _isRunning = false;
        }

        private void Update()
        {
            if (!_isRunning)
            {
                return;
            }

            if (Time.time < _endTime)
            {
                return;
            }

            _isRunning = false;
            TimerFinished?.Invoke();
        }
    }
}
