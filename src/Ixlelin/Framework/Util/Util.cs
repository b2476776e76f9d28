/*
 * A static wrapper over string.IsNullOrEmpty: null and "" both give true.
 */
namespace Ixlelin.Framework.Util
{
    public class Util
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
