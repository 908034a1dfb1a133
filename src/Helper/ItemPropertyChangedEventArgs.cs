/*
 * Extends property-change event data with the object whose property changed, so a handler receives
 * both the item and the property name.
 */
using System.ComponentModel;


namespace IXDAZO.Helper
{
    public class ItemPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        object item;

        public ItemPropertyChangedEventArgs(object item, string propertyName) : base(propertyName)
        {
            this.item = item;
        }

        /// <summary>
        /// 値が変更された Item を返す
        /// </summary>
        public object Item
        {
            get { return this.item; }
        }
    }
}
