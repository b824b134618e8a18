/*
 * Declares a single read-write checked flag for models to implement.
 */
namespace PBOX.TargetPoolArg.Core.Models
{
    interface ICheckModel
    {
        bool IsChecked
        {
            get;
            set;
        }
    }
}
