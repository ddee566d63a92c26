/*
 * Bindable view model for one toolbar entry, either a command button or a separator line, created
 * through the two factory methods because the constructor is protected. Text arguments are passed
 * as resource keys and translated once at construction; values assigned later through the setters
 * are stored as given.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System.Windows.Input;

namespace DradeVio.NewCMSA.Core
{
    public class ToolBarCommandItem : BindableBase
    {
        private string _itemIconStyleId;
        private string _descriptionIDS;
        private string _tooltipDispString;
        private string _shortcut;
        private bool _isEnable;
        private ICommand _command;

        protected ToolBarCommandItem(ICommand command, string iconId, string descriptionIDS, bool isCommandItem, string tooltipDispString, string shortcut, bool isEnable)
        {
            Command = command;
            _itemIconStyleId = iconId;
            IsCommandItem = isCommandItem;
            // The description field holds the translated text, not the resource key.
            _descriptionIDS = TheGlobalization.Default.T(descriptionIDS);
            _tooltipDispString = TheGlobalization.Default.T(tooltipDispString);
            _shortcut = TheGlobalization.Default.T(shortcut);
            IsEnable = isEnable;
        }

        public ICommand Command { get => _command; set => SetProperty(ref _command, value); }
        public string ItemIconStyleId { get => _itemIconStyleId; set => SetProperty(ref _itemIconStyleId, value); }
        public string Description { get => _descriptionIDS; set => SetProperty(ref _descriptionIDS, value); }
        public string TooltipDispString { get => _tooltipDispString; set => SetProperty(ref _tooltipDispString, value); }
        public string Shortcut { get => _shortcut; set => SetProperty(ref _shortcut, value); }
        public bool IsEnable { get => _isEnable; set => SetProperty(ref _isEnable, value); }
        public bool IsCommandItem { get; }

        public static ToolBarCommandItem CreateToolBarItem(ICommand command, string iconId, string description, string tooltipDispString, string shortcut, bool isEnable)
        {
            return new ToolBarCommandItem(command, iconId, description, true, tooltipDispString, shortcut, isEnable);
        }

        /// <summary>
        /// A separator has no command, an empty icon and empty texts, IsCommandItem set to false to
        /// tell it apart from buttons, and stays enabled.
        /// </summary>
        public static ToolBarCommandItem CreateToolBarSplitLine()
        {
            return new ToolBarCommandItem(null, "", "", false, "", "", true);
        }
    }
}
