/*
 * Checks that TlvTableCollection holds back change events while notifications are suspended and,
 * on release, raises a single Reset however many changes were held. It also checks that a suspend
 * followed by a release with no changes in between raises nothing more.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using TeltaTro.MelsaNex.Controllers;
using Xunit;

namespace TeltaTro.MelsaNex.Tests
{
    public class TlvTableCollectionTests
    {
        [Fact]
        public void HeldChangesRaiseOneResetOnlyWhenReleased()
        {
            TlvTableCollection tables = new TlvViewInfo().TableCollection;
            List<NotifyCollectionChangedAction> raised = new List<NotifyCollectionChangedAction>();
            tables.CollectionChanged += (sender, e) => raised.Add(e.Action);

            tables.SuspendCollectionChangeNotification();
            tables.Add(new TlvTableDefinition());
            tables.Add(new TlvTableDefinition());
            tables.RemoveAt(0);
            Assert.Empty(raised);

            tables.NotifyChanges();
            Assert.Equal(NotifyCollectionChangedAction.Reset, Assert.Single(raised));

            // No change happens during this hold, so the list must still hold only the earlier
            // Reset.
            tables.SuspendCollectionChangeNotification();
            tables.NotifyChanges();
            Assert.Single(raised);
        }
    }
}
