/*
 * Event arguments that collect string identifiers one at a time through AddSelectedId and hand
 * them back, in the order added, through SelectedId.
 */
using System.Collections.Generic;

namespace BIMReaderForms
{
    public class BimSelectionChangedEventArgs : System.EventArgs
    {
        public void AddSelectedId(string id)
        {
            this.selectedBimIdentifiers.Add(id);
        }

        public IEnumerable<string> SelectedId
        {
            get
            {
                return selectedBimIdentifiers;
            }
        }

        IList<string> selectedBimIdentifiers = new List<string>();
    }
}
