/*
 * Date field: replaces the text attributes with type="date", so Length sets no size.
 */
namespace Ixlelin.Framework.UI
{
    public class WebDateBox : AComponent
    {
        protected override string Attributes
        {
            get { return " type=\"date\""; }
        }
    }
}
