/*
 * Drives LcHotlinkPropsController's properties dialog through its real modal loop and checks what
 * OK, Cancel, the expression prompt, Help and the seamless-table form leave behind. Each test
 * queues steps that a forms timer applies to the topmost open form while InvokeView blocks. The
 * test then checks the caller's LcHotlinkPropsInfo, the controller's working copy or the captured
 * console output. All tests share the Parcels table opened once by the static constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Interop;
using Xunit;

namespace TeltaTro.MelsaNex.Tests
{
    public class HotlinkPropsTests
    {
        /// <summary>
        /// Runs once before the first test of the class, so every test finds Parcels open with two
        /// Char columns, Owner and Photo, among its four.
        /// </summary>
        static HotlinkPropsTests()
        {
            InteropUtility.OpenTable("Parcels", enTableType.NATIVE, "Owner Char(40)", "Area Float", "Photo Char(254)", "Parcel_ID Integer");
        }

        /// <summary>
        /// Shows the dialog through InvokeView and, while it is modal, applies one step a timer tick
        /// to the topmost open form. A step that opens a nested dialog posts its click, so the tick
        /// returns and the timer goes on.
        /// </summary>
        private static bool InvokeView(LcHotlinkPropsController controller, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            using (Timer timer = new Timer())
            {
                // A Windows Forms timer ticks on the UI thread through the message loop that the
                // modal dialog pumps, so the steps run while InvokeView below is still blocked.
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // Ticks before the dialog appears find no open form and do nothing. Once the
                    // queue is empty, further ticks are ignored until the using block disposes the
                    // timer.
                    if (queue.Count > 0 && Application.OpenForms.Count > 0)
                        queue.Dequeue()(Application.OpenForms[Application.OpenForms.Count - 1]);
                };
                timer.Start();
                return controller.InvokeView(IntPtr.Zero);
            }
        }

        /// <summary>
        /// Single throws when the form's top-level controls hold no T or more than one, so each
        /// lookup also checks that the dialog has exactly one such control. Controls nested in
        /// containers are not searched.
        /// </summary>
        private static T Find<T>(Form form)
        {
            return form.Controls.OfType<T>().Single();
        }

        private static Button FindButton(Form form, string text)
        {
            return form.Controls.OfType<Button>().Single(b => b.Text == text);
        }

        [Fact]
        public void OkAfterAnEditWritesItIntoTheCallersObject()
        {
            LcHotlinkPropsInfo info = new LcHotlinkPropsInfo("Photo");
            LcHotlinkPropsController controller = new LcHotlinkPropsController(info, "Parcels");
            Form shown = null;

            // The first step keeps the form so the test can check afterwards that OK disposed it.
            bool result = InvokeView(controller,
                form => Find<ComboBox>(shown = form).Text = "Owner",
                form => Find<CheckBox>(form).Checked = true,
                form => ((Button)form.AcceptButton).PerformClick());

            Assert.True(result);
            Assert.True(shown.IsDisposed);
            Assert.Equal("Owner", info.FileNameExpression);
            Assert.True(info.Dirty);
            // The ticked check box is expected to come back as AlwaysWriteMetaData.
            Assert.True(controller.AlwaysWriteMetaData);
        }

        [Fact]
        public void CancelLeavesTheCallersObjectAndResetsTheWorkingCopy()
        {
            LcHotlinkPropsInfo info = new LcHotlinkPropsInfo("Photo");
            LcHotlinkPropsController controller = new LcHotlinkPropsController(info, "Parcels");

            bool result = InvokeView(controller,
                form => Find<ComboBox>(form).Text = "Owner",
                form => ((Button)form.CancelButton).PerformClick());

            // Cancel yields false and leaves both the caller's object and the controller's copy at
            // their original values, not marked dirty.
            Assert.False(result);
            Assert.Equal("Photo", info.FileNameExpression);
            Assert.False(info.Dirty);
            Assert.Equal("Photo", controller.GetHotlinkInfo().FileNameExpression);
            Assert.False(controller.GetHotlinkInfo().Dirty);
        }

        [Fact]
        public void ExpressionPromptsOkPutsTheTextInTheBox()
        {
            LcHotlinkPropsInfo info = new LcHotlinkPropsInfo("Photo");
            LcHotlinkPropsController controller = new LcHotlinkPropsController(info, "Parcels");

            // The last step acts on the main dialog again because, once the prompt has closed, it
            // is the topmost form.
            bool result = InvokeView(controller,
                form => form.BeginInvoke(new MethodInvoker(FindButton(form, "Expression...").PerformClick)),
                prompt => Find<TextBox>(prompt).Text = "Owner + \".jpg\"",
                prompt => ((Button)prompt.AcceptButton).PerformClick(),
                form => ((Button)form.AcceptButton).PerformClick());

            Assert.True(result);
            Assert.Equal("Owner + \".jpg\"", info.FileNameExpression);
        }

        [Fact]
        public void HelpAsksTheHostForItsTopic()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Output is captured because Help reports to the console; finally restores the writer
            // even if the dialog throws.
            Console.SetOut(output);
            try
            {
                InvokeView(new LcHotlinkPropsController(new LcHotlinkPropsInfo("Photo"), "Parcels"),
                    form => FindButton(form, "Help").PerformClick(),
                    form => ((Button)form.CancelButton).PerformClick());
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("Help: topic 5040", output.ToString());
        }

        [Fact]
        public void SeamlessFormShowsItsNameListsTheBaseTablesCharColumnsAndAsksPermissionForItself()
        {
            // Three arguments give a seamless table, AllParcels, over the base table Parcels. The
            // combo box must list only Parcels' Char columns in declared order, leaving out Area
            // and Parcel_ID.
            LcHotlinkPropsController controller = new LcHotlinkPropsController(new LcHotlinkPropsInfo("Photo"), "AllParcels", "Parcels");
            string label = null;
            string[] items = null;
            bool metaDataEnabled = true;

            // All reads and the cancel happen in one step, because the form is gone after Cancel.
            InvokeView(controller, form =>
            {
                label = form.Controls.OfType<Label>().First().Text;
                items = Find<ComboBox>(form).Items.Cast<string>().ToArray();
                metaDataEnabled = Find<CheckBox>(form).Enabled;
                ((Button)form.CancelButton).PerformClick();
            });

            Assert.Contains("AllParcels", label);
            Assert.Equal(new[] { "Owner", "Photo" }, items);
            // AllParcels is not open, so its metadata may not be written, though Parcels' may.
            Assert.False(metaDataEnabled);
        }
    }
}
