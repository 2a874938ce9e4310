/*
 * Keeps a list of named status items in CollectionBase's untyped List, with lookup by id. Add and
 * Remove both go through Find, a linear scan using case-sensitive string equality, so Add on a
 * known id returns the existing item instead of adding a duplicate.
 */
using System.Collections.Generic;

namespace StartupShell
{
    public class SSItem
    {
        enum SSI_State
        {
            DISABLED = 0,
            OK,
            INPROGRESS,
            FAIL,
            NOTFOUND,
        };

        public string id { get; set; }
        public string description { get; set; }
        public string status { get; set; }

        public SSItem(string name)
        {
            this.id = name;
        }
    }
    public class SSItemCollection : System.Collections.CollectionBase
    {
        public SSItem this[int nIndex]
        {
            // Get the item at index nIndex
            get { return (SSItem)List[nIndex]; }
        }
        public SSItem Add(string name)
        {
            SSItem myitem; 
            if ((myitem = Find(name)) == null)
            {
                myitem = new SSItem(name);
                List.Add(myitem);
            }

            return myitem;
        }
        /// <summary>
        /// Does nothing when no item has this id.
        /// </summary>
        public void Remove(string name)
        {
            SSItem myitem;

            if ((myitem = Find(name)) != null)
            {
                List.Remove(myitem);
            }
        }

        public void Clear()
        {
            List.Clear();
        }

        /// <summary>
        /// Returns the first item whose id equals name, or null when none matches or the list is
        /// empty.
        /// </summary>
        public SSItem Find(string name)
        {
            foreach (SSItem myitem in this)
            {
                if (myitem.id == name)
                {
                    return myitem;
                }
            }

            return null;
        }
    }
}
