/*
 * Names an observable collection of UnitItemTables, adding only an empty constructor.
 */
using IXDAZO.Helper;

namespace IXDAZO.Model
{
    class UnitItemLCDModel : ObservableNotifiableCollection<UnitItemTables>
    {
        public UnitItemLCDModel()
        {

        }
    }
}
