using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The document key library; PARTBLM's key is typed by the user, so only its context is set here.
    /// </summary>
    public class ZZHDKeyLib : BLogic
    {
    }
}
