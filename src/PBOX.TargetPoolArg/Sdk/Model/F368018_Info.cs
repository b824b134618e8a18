/*
 * Declares an empty model class whose instances carry no data.
 */
using HSUF.Framework;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    public class F368018_Info
    {
    }
}
