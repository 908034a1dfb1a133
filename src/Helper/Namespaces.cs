// Namespaces that EmulatorModel, EmulatorViewModel and MainWindowModel import; nothing is taken
// from them.
namespace IXDAZO.HID
{
}

namespace IXDAZO.Com
{
}
