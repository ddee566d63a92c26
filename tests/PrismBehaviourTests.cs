using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Commands;
using Xunit;

namespace CMSA.Tests
{
    /// <summary>
    /// The Prism behaviour the parts rely on, through 006's own classes.
    /// </summary>
    public class PrismBehaviourTests
    {
        [Fact]
        public void SetProperty_RaisesPropertyChangedOnlyOnChange()
        {
            var panel = new WelrevelBindableTextPanel("a");
            var raised = new List<string>();
            panel.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            panel.Value = "a";
            panel.Value = "b";
            panel.Value = "b";

            Assert.Equal(new[] { "Value" }, raised);
        }

        [Fact]
        public void ApplyCommand_CanExecuteFollowsObservedModified()
        {
            var property = new ApplicableProperty<int>(1);
            var apply = new DelegateCommand(property.Apply, () => property.Modified).ObservesProperty(() => property.Modified);
            int changed = 0;
            apply.CanExecuteChanged += (s, e) => changed++;

            Assert.False(apply.CanExecute());
            property.Value = 2;
            Assert.Equal(1, changed);
            Assert.True(apply.CanExecute());

            apply.Execute();
            Assert.Equal(2, changed);
            Assert.False(apply.CanExecute());
        }

        [Fact]
        public void InteractionRequest_ReachesRaisedHandlerAndCallsCallback()
        {
            var request = new WelrevelInteractionRequest<WelrevelNotification>();
            var notification = new WelrevelNotification("hello");
            IWelrevelRequest seen = null;
            WelrevelNotification calledBack = null;
            request.Raised += (s, e) =>
            {
                seen = e.Request;
                e.Callback();
            };

            request.Raise(notification, n => calledBack = n);

            Assert.Same(notification, seen);
            Assert.Same(notification, calledBack);
        }
    }
}
