/*
 * Writes a number input with step=any, so decimals are accepted and no size is set.
 */
namespace Ixlelin.Framework.UI
{
    public class WebFloatBox : AComponent
    {
        protected override string Attributes
        {
            get { return " type=\"number\" step=\"any\""; }
        }
    }
}
