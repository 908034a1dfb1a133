/*
 * Public fields for one file-list entry: numbers, folder, file name and selection flag.
 */
namespace IXDAZO.Model
{
    class dlFileListModel
    {
        public uint SrNumber;
        public int FileNumber;
        public string PathName;
        public string FileName;
        public bool SelectFlag;

        public dlFileListModel()
        { }
    }
}
