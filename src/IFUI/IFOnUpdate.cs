/*
 * Calls the stored handler each time at least Times seconds of scaled game time have built up,
 * then restarts the count.
 */
using UnityEngine;

namespace IFUI
{
    public class IFOnUpdate : IFOnEvent
    {
        public float Times;

        private float mElapsed;

        void Update()
        {
            mElapsed += Time.deltaTime;
            if (mElapsed >= Times)
            {
                mElapsed = 0f;
                mHandler(mSender, mArg, null);
            }
        }
    }
}
