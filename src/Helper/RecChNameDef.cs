/*
 * Converts a channel comment between Shift_JIS bytes and a string, with the byte form sized by
 * MaxChNameLen from settings.
 */
using System;
using System.Text;

using System.Windows;

namespace IXDAZO.Helper
{
    class RecChNameDef
    {
        //履歴のCHコメントのUINT8[64]→stringの変換処理
        public static string RetCnvData(Byte[] d)
        {
            // Every byte is decoded, so zero padding left by the reverse conversion comes back as
            // trailing NUL characters.
            return Encoding.GetEncoding("Shift_JIS").GetString(d);
        }

        public static Byte[] RetCnvData(string s)
        {
            // The result always has MaxChNameLen bytes: a shorter encoding is padded with zeros
            // and a longer one is cut at that byte count.
            Byte[] pstChComment = new Byte[Properties.Settings.Default.MaxChNameLen]; //@003

            Byte[] bytes = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(s);

            for(int i = 0; i < bytes.Length; i++)
            {
                if (i < Properties.Settings.Default.MaxChNameLen) //@003
                {
                    pstChComment[i] = bytes[i];
                }
            }
            return pstChComment;
        }
    }
}
