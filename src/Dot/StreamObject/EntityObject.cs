/*
 * Base of mapped entities. StreamContext sets Verified after it reads or saves a row.
 */
using System;

namespace Dot.StreamObject
{
    [Serializable]
    public class EntityObject
    {
        private bool _Verified = false;

        public bool Verified
        {
            get { return _Verified; }
            set { _Verified = value; }
        }
    }
}
