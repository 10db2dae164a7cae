using System;
using BIMReader;
using BIMReaderCommon;
using DevExpress.XtraEditors;

namespace BIMReaderForms
{
    /// <summary>
    /// Shows the active object's label, alias and id in the takeoff pane, and writes an alias the
    /// user types back to the object, which counts as an edit.
    /// </summary>
    public class DwfObjectEditController
    {
        private readonly TextEdit nameTextEdit;
        private readonly TextEdit aliasTextEdit;
        private readonly TextEdit idTextEdit;
        private DWFObject activeDwfObject;

        public DwfObjectEditController(BimTreeController treeController, TextEdit nameTextEdit, TextEdit aliasTextEdit, TextEdit idTextEdit)
        {
            this.nameTextEdit = nameTextEdit;
            this.aliasTextEdit = aliasTextEdit;
            this.idTextEdit = idTextEdit;

            treeController.ActiveDwfObjectChanged += this.ActiveDwfObjectChanged;
            this.aliasTextEdit.EditValueChanged += this.AliasEditValueChanged;
        }

        private void ActiveDwfObjectChanged(object sender, ActiveDwfObjectChangedEventArg e)
        {
            this.activeDwfObject = e.ActiveDwfObject;
            this.nameTextEdit.Text = this.activeDwfObject == null ? string.Empty : this.activeDwfObject.Label;
            this.aliasTextEdit.Text = this.activeDwfObject == null ? string.Empty : this.activeDwfObject.Alias;
            this.idTextEdit.Text = this.activeDwfObject == null ? string.Empty : this.activeDwfObject.Id;
        }

        private void AliasEditValueChanged(object sender, EventArgs e)
        {
            // Filling the boxes for a newly active object shows its own alias, so it is not an edit.
            if (this.activeDwfObject == null || this.aliasTextEdit.Text == this.activeDwfObject.Alias)
            {
                return;
            }

            this.activeDwfObject.Alias = this.aliasTextEdit.Text;
        }
    }
}
