/*
 * Builds the hotlink properties dialog entirely in code, as a fixed 420 by 160 client area. The
 * dialog edits a table's file name expression and its always-write-metadata flag through the
 * controller passed in. Each control's handler writes its new value back through the controller as
 * soon as it changes. The Expression button seeds the controller's expression dialog with the
 * current text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// The hotlink properties dialog. Every edit goes straight to the controller's working copy;
    /// OK and Cancel only set the dialog result, which the controller acts on.
    /// </summary>
    public class LcHotlinkPropsView : Form
    {
        /// <summary>
        /// Every handler below closes over this field. A null controller fails at the first call in
        /// the constructor.
        /// </summary>
        private ILcHotlinkPropsController _controller;

        public LcHotlinkPropsView(ILcHotlinkPropsController controller)
        {
            _controller = controller;
            Text = "Hotlink Properties";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 160);

            Label tableLabel = new Label();
            // The table name is read once here, so the label does not follow later changes.
            tableLabel.Text = "Table: " + _controller.GetActiveTableName();
            tableLabel.SetBounds(12, 12, 396, 20);

            Label expressionLabel = new Label();
            expressionLabel.Text = "File name expression:";
            expressionLabel.SetBounds(12, 40, 396, 20);

            ComboBox expressionComboBox = new ComboBox();
            expressionComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            expressionComboBox.SetBounds(12, 62, 300, 24);
            // GetTableColumns fills this list. Its names only seed the drop-down: the DropDown
            // style still lets any expression be typed.
            List<string> columnNames = new List<string>();
            _controller.GetTableColumns(columnNames);
            expressionComboBox.Items.AddRange(columnNames.ToArray());
            // The initial text is set before the TextChanged handler is attached, so loading the
            // stored value is not written back.
            expressionComboBox.Text = _controller.GetHotlinkInfo().FileNameExpression;
            expressionComboBox.TextChanged += delegate
            {
                // GetHotlinkInfo is called again on every keystroke, and each change is written to
                // whatever object it returns.
                _controller.GetHotlinkInfo().FileNameExpression = expressionComboBox.Text;
            };

            Button expressionButton = new Button();
            expressionButton.Text = "Expression...";
            expressionButton.SetBounds(320, 61, 88, 26);
            expressionButton.Click += delegate
            {
                string expression = expressionComboBox.Text;
                // On true, assigning Text raises TextChanged, so the new expression reaches the
                // controller through the handler above. On false, the box keeps its text.
                if (_controller.ShowExpressionDialog(ref expression, _controller.GetActiveTableName()))
                    expressionComboBox.Text = expression;
            };

            CheckBox writeMetaDataCheckBox = new CheckBox();
            writeMetaDataCheckBox.Text = "Always write metadata";
            writeMetaDataCheckBox.SetBounds(12, 94, 396, 24);
            writeMetaDataCheckBox.Checked = _controller.AlwaysWriteMetaData;
            // When metadata can't be written, the box is disabled but still shows the stored
            // value.
            writeMetaDataCheckBox.Enabled = _controller.CanWriteMetaData();
            writeMetaDataCheckBox.CheckedChanged += delegate
            {
                _controller.AlwaysWriteMetaData = writeMetaDataCheckBox.Checked;
            };

            Button helpButton = new Button();
            helpButton.Text = "Help";
            helpButton.SetBounds(12, 126, 75, 26);
            helpButton.Click += delegate
            {
                _controller.ShowHelp();
            };

            Button okButton = new Button();
            okButton.Text = "OK";
            // A button's DialogResult closes the modal form with that result. No handler checks
            // the values first.
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(252, 126, 75, 26);

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(333, 126, 75, 26);

            // Enter acts as OK and Esc as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { tableLabel, expressionLabel, expressionComboBox, expressionButton, writeMetaDataCheckBox, helpButton, okButton, cancelButton });
        }
    }
}
