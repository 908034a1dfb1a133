/*
 * Writes one downloaded record to disk as a single new file, with the header table first and the
 * record data after it. FileR4T reuses this writing unchanged, and a caller gives the path to the
 * constructor and then calls MyCreateFile.
 */
using System.IO;

namespace IXDAZO.Func
{
    /// <summary>
    /// 電圧記録計からダウンロードした記録1件のファイル。設定テーブル(ヘッダ)に続けて記録データを書く。
    /// </summary>
    class FileR4V
    {
        private readonly string _fullPath;

        public FileR4V(string fullPath)
        {
            _fullPath = fullPath;
        }

        /// <summary>
        /// ファイルを作成する。書けなかった場合はfalse。
        /// </summary>
        public bool MyCreateFile(byte[] header, byte[] data)
        {
            try
            {
                // FileMode.CreateNew throws IOException when the file already exists, so an
                // existing file is never overwritten and the call returns false instead.
                using (FileStream fs = new FileStream(_fullPath, FileMode.CreateNew))
                {
                    fs.Write(header, 0, header.Length);
                    fs.Write(data, 0, data.Length);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 熱電対記録計からダウンロードした記録1件のファイル。形式は電圧記録計と同じ。
    /// </summary>
    class FileR4T : FileR4V
    {
        public FileR4T(string fullPath)
            : base(fullPath)
        {
        }
    }
}
