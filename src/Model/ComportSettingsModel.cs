/*
 * Declares a model class whose only member is an empty constructor.
 */
using IXDAZO.Helper;
using IXDAZO.Properties;

namespace IXDAZO.Model
{
    class ComportSettingsModel
    {
        public ComportSettingsModel()
        {

        }
    }

}
