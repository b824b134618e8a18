using System.Windows;

namespace PBOX.TargetPoolArg.Example
{
    /// <summary>
    /// 宿主示例：只做宿主的部分，打开目标池的两个插件画面
    /// </summary>
    public partial class App : Application
    {
    }
}
