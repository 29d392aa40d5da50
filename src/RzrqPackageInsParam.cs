/*
 * Keeps one process-wide copy of the basket-instruction menu's only setting, whether to prompt
 * after an instruction is cancelled. The first Get() creates that copy with the prompt on and then
 * reads the text file under the user's application-data folder if it exists. Save() writes the
 * setting back, creating the folder first, and makes the saved object the copy that later Get()
 * calls return.
 */
using System;
using System.IO;

namespace BRITEREX.Menu.Ins.RzrqPackageIns
{
    /// <summary>
    /// 两融篮子指令菜单参数，保存在用户应用数据目录下的文件中
    /// </summary>
    public class RzrqPackageInsParam
    {
        private static RzrqPackageInsParam localParam;

        /// <summary>
        /// 指令撤消成功后是否提示
        /// </summary>
        public bool 指令撤消成功提示 { get; set; } = true;

        /// <summary>
        /// 参数文件
        /// </summary>
        private static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRITEREX", "RzrqPackageInsParam.txt"); }
        }

        /// <summary>
        /// 取得参数，首次从文件读取
        /// </summary>
        public static RzrqPackageInsParam Get()
        {
            if (localParam == null)
            {
                localParam = new RzrqPackageInsParam();
                if (File.Exists(FilePath))
                {
                    // Only the trimmed text 指令撤消成功提示=False turns the prompt off. Save writes
                    // exactly that for false, because bool prints as False, so Trim() only absorbs
                    // surrounding whitespace such as a trailing newline. Any other content keeps
                    // the prompt on.
                    localParam.指令撤消成功提示 = File.ReadAllText(FilePath).Trim() != "指令撤消成功提示=False";
                }
            }
            return localParam;
        }

        /// <summary>
        /// 保存参数到文件
        /// </summary>
        public static void Save(RzrqPackageInsParam param)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, "指令撤消成功提示=" + param.指令撤消成功提示);
            localParam = param;
        }
    }
}
