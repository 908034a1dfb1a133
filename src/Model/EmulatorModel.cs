/*
 * Stores and restores IXDAZOData as an XML file named by the EmuDataFileName resource inside
 * FileData.mySaveFolder. SetDummyCom0x31 writes the given object. GetDummyCom0x55 builds the same
 * path, so it reads back what the last write stored, and copies the result into the object it is
 * given.
 */
using IXDAZO.Helper;

namespace IXDAZO.Model
{
    class EmulatorModel
    {
        public EmulatorModel()
        {
        }
        public void SetDummyCom0x31(IXDAZOData ixdazoData)
        {
            MyXmlSerializeFunc<IXDAZOData> myXmlSerializeFunc = new MyXmlSerializeFunc<IXDAZOData>(FileData.mySaveFolder + "\\" + Properties.Resources.EmuDataFileName);
            myXmlSerializeFunc.SetXMLObject(ixdazoData);
        }
        public void GetDummyCom0x55(IXDAZOData ixdazoData)
        {
            MyXmlSerializeFunc<IXDAZOData> myXmlSerializeFunc = new MyXmlSerializeFunc<IXDAZOData>(FileData.mySaveFolder + "\\" + Properties.Resources.EmuDataFileName);
            try
            {
                // A missing or unreadable file, or one that holds null, leaves the caller with a
                // fresh default IXDAZOData.
                IXDAZOData tmpData = (IXDAZOData)myXmlSerializeFunc.GetXMLObject();
                if(tmpData == null)
                {
                    tmpData = new IXDAZOData();
                }
                // The method returns nothing, so the loaded values reach the caller only through
                // SetAllData on its own instance.
                ixdazoData.SetAllData(tmpData);
            }
            catch
            {
                ixdazoData.SetAllData(new IXDAZOData());
            }
        }

    }
}
