/*
 * Writes "file DEBUG text" and "file ERROR error" lines to standard error; Error always writes,
 * and Debug writes only while the flag is on.
 */
using System;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Writes to standard error; Debug only while IXLELIN_DEBUG_LOG.
    /// </summary>
    public class ZZTrace
    {
        /// <summary>
        /// Static, so one switch serves the whole process, and it starts off.
        /// </summary>
        private static bool _IXLELIN_DEBUG_LOG = false;

        public static bool IXLELIN_DEBUG_LOG
        {
            get { return _IXLELIN_DEBUG_LOG; }
            set { _IXLELIN_DEBUG_LOG = value; }
        }

        public static void Debug(string file, string text)
        {
            if (_IXLELIN_DEBUG_LOG)
            {
                Console.Error.WriteLine(file + " DEBUG " + text);
            }
        }

        public static void Error(string file, object error)
        {
            Console.Error.WriteLine(file + " ERROR " + error);
        }
    }
}
