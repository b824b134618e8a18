/*
 * Holds a single account pool ID, and its setter raises no change notification, so a binding sees
 * only the value present when it reads.
 */
using HSUCF.WPF.Core;
using HSUF.Framework;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    public class F368017_Info : ObservableObject
    {
        private int target_pool_id;

        /// <summary>
        /// 账户池ID
        /// </summary>
        public int TargetPoolId
        {
            get { return target_pool_id; }
            set { target_pool_id = value; }
        }
    }
}
