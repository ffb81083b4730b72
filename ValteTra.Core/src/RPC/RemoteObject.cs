/*
 * Marshalled by reference, so calls made through a remoting proxy change the counter on the
 * instance where it lives.
 */
using System;

namespace ValteTra.Core.RPC
{
    public class RemoteObject : MarshalByRefObject
    {
        private int _callCount;

        public int GetCount()
        {
            return (_callCount);
        }

        public void IncrementCount()
        {
            _callCount++;
        }

        public void SetValue(string msg)
        {
        }
    }
}
