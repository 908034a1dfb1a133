using System;
using System.IO;

namespace IXDAZO
{
    /// <summary>
    /// 単位ファイル、エミュレータファイルの保存フォルダ
    /// </summary>
    static class FileData
    {
        /// <summary>
        /// The folder under the user's application data, created on first use.
        /// </summary>
        public static string mySaveFolder = CreateSaveFolder();

        private static string CreateSaveFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                         Properties.Resources.SaveFile_FenteVia);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
