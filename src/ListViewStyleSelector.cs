/*
 * Gives a list row the "NewList" style when its SaveDataNumber is 0 and IsStopCrtData returns
 * false. Null items and all other rows get null, so the default style applies.
 */
using System.Windows;
using System.Windows.Controls;
using IXDAZO.Model;


namespace IXDAZO
{
    public class ListViewStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)    
        {        
            SaveDataListModel sd = (SaveDataListModel)item;
            FrameworkElement element = (FrameworkElement)container;

            if( sd != null && sd.SaveDataNumber == 0
                && ! sd.IsStopCrtData() )
            {            
                return (Style)element.FindResource("NewList");       
            }        
            return null;    
        }
    }
}
