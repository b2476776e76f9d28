/*
 * Field whose constructor sets STATUS_CODE to HIDDEN, so it renders only a hidden input.
 */
namespace Ixlelin.Framework.UI
{
    public class WebHideBox : AComponent
    {
        public WebHideBox()
        {
            STATUS_CODE = "HIDDEN";
        }
    }
}
