/*
 * Extends the DevExpress WPF diagram control to turn off many built-in keyboard shortcuts, build
 * right-click menus from the bound CanvasModel and the current selection, and answer some diagram
 * message boxes itself. CreateContextMenu checks CanvasModel.Editing first. Outside editing it
 * offers only Copy and an origin toggle for one selected item. In editing mode it gives clipboard,
 * undo/redo and z-order commands, then settings entries picked by which interfaces the selected
 * item models implement. The group-setting submenu takes its checked states from the item's own
 * group settings, or from defaults built from the canvas's plugins, instruments and related group
 * traits.
 */
namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Localization;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Diagram;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Gui.CanvasElements;
    using DradeVio.Welrevel.Libs.Gui.WPF.CanvasItem;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Nx;
    using DradeVio.Welrevel.Libs.Nx.CanvasItem;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Implements IDiagramControl explicitly only for ShowMessage, so that override takes effect
    /// just for callers that reach the control through that interface.
    /// </summary>
    public class HtDiagramControl : DiagramControl, IDiagramControl
    {
        /// <summary>
        /// Each call registers a hot-key change that clears every shortcut bound to one built-in
        /// command: file, print preview, edit, alignment, nudge-without-snap, font, fit-to-page,
        /// focus navigation and drawing-tool selection. The commands stay defined; only their
        /// keyboard bindings are removed.
        /// </summary>
        public HtDiagramControl()
        {
            // キーボードショートカットを削除する。
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.NewFileCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.OpenFileCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SaveFileCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SaveFileAsCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.ShowPrintPreviewCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.EditCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SetVerticalAlignmentCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SetHorizontalAlignmentCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.MoveSelectionNoSnapCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.IncreaseFontSizeCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.DecreaseFontSizeCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.ToggleFontBoldCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.ToggleFontUnderlineCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.ToggleFontItalicCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.FitToPageCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.FocusNextControlCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.FocusPrevControlCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SelectToolCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SelectPointerToolCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SelectConnectorToolCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SelectRectangleToolCommand));
            Commands.RegisterHotKeys(x => x.ClearHotKeys(DiagramCommands.SelectEllipseToolCommand));
        }

        /// <summary>
        /// This is an iterator, so none of its body runs until the menu enumerates the result;
        /// Editing and SelectedItems are read at that moment, not when the method is called.
        /// DataContext must be a CanvasModel, because canvasModel is dereferenced without a null
        /// check.
        /// </summary>
        protected override IEnumerable<IBarManagerControllerAction> CreateContextMenu()    // Right-clicking a diagram item calls this function
        {
            var canvasModel = this.DataContext as CanvasModel;

            // Outside editing, zero or several selected items produce an empty menu, and a single
            // item gets only Copy plus the optional origin toggles below.
            if (!canvasModel.Editing)
            {
                if (this.SelectedItems.Count == 1)
                {
                    yield return new BarButtonItem()
                    {
                        Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_Copy),
                        Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.ImageObject),
                        Command = this.Commands.Copy,

                    };

                    // This check and the DeltaHunterLabGraphModel check after it are independent,
                    // so a model that matched both types would get two separator-and-toggle pairs.
                    if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem &&
                        selectedCanvasContentItem.CanvasItemModel is DeltaLabGraphModel selectedCanvasDeltaLabGraphItem)
                    {
                        yield return new BarItemSeparator();

                           // IsChecked is a snapshot of IsMasterOffset taken when the menu is
                           // built; the MasterTargetOrigin command itself must apply any change to
                           // the model.
                           yield return new BarCheckItem
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_OriginTypeSetting),
                            Command = CanvasMenuCommandClass.MasterTargetOrigin,
                            IsChecked = selectedCanvasDeltaLabGraphItem.IsMasterOffset
                        };
                    }

                    if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem2 &&
                        selectedCanvasContentItem2.CanvasItemModel is DeltaHunterLabGraphModel selectedCanvasDeltaHunterLabGraphItem)
                    {
                        yield return new BarItemSeparator();

                        yield return new BarCheckItem
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_OriginTypeSetting),
                            Command = CanvasMenuCommandClass.MasterTargetOrigin,
                            IsChecked = selectedCanvasDeltaHunterLabGraphItem.IsMasterOffset
                        };
                    }
                }

                // Ending here keeps every editing command below out of the non-editing menu.
                yield break;
            }

            // In editing mode these clipboard, undo/redo and z-order entries are always yielded,
            // even with nothing selected; in that case they make up the whole menu.
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_Cut),
                Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.Cut),
                Command = this.Commands.Cut,
            };
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_Copy),
                Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.ImageObject),
                Command = this.Commands.Copy,
            };
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_Paste),
                Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.Image_Paste),
                Command = this.Commands.Paste,
            };
            yield return new BarItemSeparator();
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_Undo),
                Command = this.Commands.Undo,
            };
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_Redo),
                Command = this.Commands.Redo,
            };
            yield return new BarItemSeparator();
            //Z-Order items
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_BringForward),
                Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.BringForward),
                Command = this.Commands.BringForward,
            };
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_SendBackward),
                Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.SendBackward),
                Command = this.Commands.SendBackward,
            };
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_BringToFront),
                Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.BringToFront),
                Command = this.Commands.BringToFront,
            };
            yield return new BarButtonItem()
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_SendToBack),
                Glyph = DiagramImageExtension.GetDiagramImage(DiagramImages.SendToBack),
                Command = this.Commands.SendToBack,
            };

            // With exactly one item selected, each settings interface gets its own independent
            // check. A model implementing several interfaces collects all their entries, in the
            // order of these blocks. Items that are not CanvasContentItem skip every block and go
            // straight to the Property entry.
            if (this.SelectedItems.Count == 1)
            {
                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem4)
                {
                    if (selectedCanvasContentItem4.CanvasItemModel is ICanvasItemGroupSettings)
                    {
                        yield return new BarItemSeparator();

                            // Separator, group-setting button and trait submenu appear together
                            // only for models implementing ICanvasItemGroupSettings.
                            yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T((StringId.MenuCaption_Canvas_GroupSetting)),
                            Command = CanvasMenuCommandClass.GroupSetting,
                        };
                        // The submenu is built from this single item's settings, so its check
                        // marks show this item's current traits.
                        yield return CreateSubMenuGroupTraitSetting(selectedCanvasContentItem4);
                    }
                }

                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem5)
                {
                    if (selectedCanvasContentItem5.CanvasItemModel is ICanvasItemListItemSettings)
                    {
                        yield return new BarItemSeparator();
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_ListItem),
                            Command = CanvasMenuCommandClass.ItemSetting,
                        };
                    }
                }

                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem6)
                {
                    if (selectedCanvasContentItem6.CanvasItemModel is ICanvasItemListItemSettingsXY)
                    {
                        // X and Y list-item entries share one separator and only appear for
                        // ICanvasItemListItemSettingsXY models.
                        yield return new BarItemSeparator();
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_ListItemX),
                            Command = CanvasMenuCommandClass.ItemSettingX,
                        };
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_ListItemY),
                            Command = CanvasMenuCommandClass.ItemSettingY,
                        };
                    }
                }

                //測定グラフ以外の上記項目においても観測条件項目は存在するが、同時だしの観測条件項目は専用処理するため、共通処理からはずす。
                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem7)
                {
                    // No separator is emitted before the observation, multi-observation, type,
                    // statistic, information and numeric entries. They follow straight after
                    // whatever block came before.
                    if (selectedCanvasContentItem7.CanvasItemModel is ICanvasItemObservationConditionSettings)
                    {
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_ObservationCondition),      //観測条件
                            Command = CanvasMenuCommandClass.ItemObservartion,
                        };
                    }
                }

                // This test is separate from the single-condition test above, so a model
                // implementing both interfaces shows both entries.
                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem8)
                {
                    //同時だしの観測条件のためだけの処理
                    if (selectedCanvasContentItem8.CanvasItemModel is ICanvasItemMultiObservationConditionSettings)
                    {
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_MultiObservationCondition),      //複合観測条件
                            Command = CanvasMenuCommandClass.ItemMultiObservartion,
                        };
                    }
                }

                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem9)
                {
                    // Like the entries around it, this button only routes to a
                    // CanvasMenuCommandClass command; the menu passes no parameter, so the command
                    // must work out the target item itself.
                    if (selectedCanvasContentItem9.CanvasItemModel is ICanvasItemMeasurementTypeSettings)
                    {
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_MeasurementType),      //タイプ
                            Command = CanvasMenuCommandClass.ItemMeasurementType,
                        };
                    }
                }

                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem10)
                {
                    if (selectedCanvasContentItem10.CanvasItemModel is ICanvasItemStatisticItemSettings)
                    {
                        //統計
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_StatisticItem),
                            Command = CanvasMenuCommandClass.ItemStatisticItem,
                        };
                    }
                }

                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem11)
                {
                    if (selectedCanvasContentItem11.CanvasItemModel is ICanvasItemInformationDisplayItemSettings)
                    {
                        //情報表示
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_InformationDisplayItem),
                            Command = CanvasMenuCommandClass.ItemInformationDisplayItem,
                        };
                    }
                }

                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem12)
                {
                    // Numeric-column display models get their own entry; this block ends the run
                    // of settings that share no separator.
                    if (selectedCanvasContentItem12.CanvasItemModel is ICanvasItemNumericItemSetting)
                    {
                        //数値列表示
                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_NumericItem),
                            Command = CanvasMenuCommandClass.ItemNumericItem,
                        };
                    }
                }

                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem13) //画像
                {
                    // The image entry test uses the settings interface, but the early exit below
                    // tests the concrete ImageObjectModel type. A model implementing only the
                    // interface still gets the Property entry.
                    if (selectedCanvasContentItem13.CanvasItemModel is ICanvasItemImageObjectItemSettings)
                    {
                        yield return new BarItemSeparator();

                        yield return new BarButtonItem()
                        {
                            Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_ImageObject),
                            Command = CanvasMenuCommandClass.ItemImageObjectItem,
                        };
                    }
                }

                // Image objects end their menu here, so they never show the Property dialog entry.
                if (this.SelectedItems[0] is CanvasContentItem selectedCanvasContentItem14 &&
                    selectedCanvasContentItem14.CanvasItemModel is ImageObjectModel)
                    yield break;

                // Every other single selection reaches this point, including items that are not
                // CanvasContentItem, such as connectors.
                yield return new BarItemSeparator();

                yield return new BarButtonItem()
                {
                    Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_Property),
                    Command = CanvasMenuCommandClass.ShowPropertyDialog,
                };

                // Stops the single-selection path so the multi-selection branch is not evaluated.
                yield break;
            }
            else if (this.SelectedItems.Count > 1)
            {
                // The counters tally selected items per category; an entry is shown only when its
                // count equals the whole selection, so one item outside the category hides it.
                var countGroup = 0;
                var countGroupSingleData = 0;
                var countObservation = 0;
                var countMultiObservation = 0;
                // Items that are not CanvasContentItem still count here but in no category, so
                // including one hides every multi-selection entry.
                var countSelectedItems = this.SelectedItems.Count;

                foreach (var item in SelectedItems)
                {
                    if (item is CanvasContentItem selectedItem)
                    {
                        if (selectedItem.CanvasItemModel is ICanvasItemGroupSettings)
                        {
                            // Group-capable items split by ObjectType: anything other than Graph
                            // counts as countGroup, and Graph as countGroupSingleData. For
                            // example, three selected items made of two Data group items and one
                            // Graph group item give countGroup 2 and countGroupSingleData 1.
                            // Neither equals 3, so no group entries appear.
                            if (selectedItem.CanvasItemModel.ObjectType != CanvasObjectType.Graph)
                                countGroup++;
                            else
                                countGroupSingleData++;
                        }

                        if (selectedItem.CanvasItemModel is ICanvasItemObservationConditionSettings)
                        { countObservation++; }

                        if (selectedItem.CanvasItemModel is ICanvasItemMultiObservationConditionSettings)
                        { countMultiObservation++; }
                    }
                }
                //測色値/ -330 SpectralData 連続測定 Difference が押された場合
                if (countSelectedItems == countGroup || countSelectedItems == countGroupSingleData)
                {
                    // Group entries appear only when every selected item is group-capable and all
                    // share the Graph or all share the non-Graph kind.
                    yield return new BarItemSeparator();

                    yield return new BarButtonItem()
                    {
                        Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_GroupSetting),
                        Command = CanvasMenuCommandClass.GroupSetting
                    };

                    // The submenu reflects only the first selected item's settings. Equality of
                    // the counts guarantees every selected item is a CanvasContentItem, so the
                    // cast cannot yield null here.
                    yield return CreateSubMenuGroupTraitSetting(this.SelectedItems[0] as CanvasContentItem);
                }

                // Shown only when every selected item supports observation-condition settings;
                // unlike the single-selection path, no separator precedes it.
                if (countSelectedItems == countObservation)       //観測条件
                {
                    yield return new BarButtonItem()
                    {
                        Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_ObservationCondition),      //観測条件
                        Command = CanvasMenuCommandClass.ItemObservartion,
                    };
                }

                // Same all-or-nothing rule for multi-observation settings; with a mixed selection
                // neither observation entry appears.
                if (countSelectedItems == countMultiObservation)  //複合観測条件
                {
                    yield return new BarButtonItem()
                    {
                        Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_MultiObservationCondition),      //複合観測条件
                        Command = CanvasMenuCommandClass.ItemMultiObservartion,
                    };
                }
            }
        }

        /// <summary>
        /// Replaces the diagram's message box for calls made through IDiagramControl. The button
        /// argument is ignored, and every shown box offers Yes and No.
        /// </summary>
        MessageBoxResultKind IDiagramControl.ShowMessage(string message, string caption, MessageBoxImageKind image, MessageBoxButtonKind button)
        {
            // The match compares against the localized text, so it follows the current
            // DiagramControlLocalizer language. That message is answered No at once, with no
            // dialog shown.
            if (message == DiagramControlLocalizer.GetString(DiagramControlStringId.MsgTheShapeCannotBeChanged))
                return MessageBoxResultKind.No;

            // ThemedMessageBox.Show takes the title first, so caption and message are passed in
            // that order.
            return ThemedMessageBox.Show(caption, message, MessageBoxButton.YesNo, image);
        }

        #region For Grouping
        /// <summary>
        /// Maps an item's ObjectType to the submenu mode: Graph gives Graph and Data gives Data.
        /// Any other type trips the assertion and still returns Graph, the initial value.
        /// </summary>
        private static GroupTraitSettingModel.ModeEnum GetGroupSettingMode(ICanvasItemModel canvasItemModel)
        {
            GroupTraitSettingModel.ModeEnum mode = GroupTraitSettingModel.ModeEnum.Graph;
            if (canvasItemModel.ObjectType == CanvasObjectType.Graph)
            {
                mode = GroupTraitSettingModel.ModeEnum.Graph;
            }
            else if (canvasItemModel.ObjectType == CanvasObjectType.Data)
            {
                mode = GroupTraitSettingModel.ModeEnum.Data;
            }
            else { WelrevelAssert.Assert(false); }

            return mode;
        }

        /// <summary>
        /// Builds the group-setting submenu with one check item per group trait. Both callers in
        /// CreateContextMenu pass items whose model implements ICanvasItemGroupSettings.
        /// </summary>
        private BarSubItem CreateSubMenuGroupTraitSetting(CanvasContentItem canvasItem)
        {
            // The canvas model is used only by the default-settings fallback below.
            var canvas = base.DataContext as CanvasModel;

            GroupTraitSettingModel.ModeEnum mode = GetGroupSettingMode(canvasItem.CanvasItemModel);

            IReadOnlyDictionary<GroupTrait, bool> dic;

            // Given those callers, the item's own settings are normally used. The fallback builds
            // default groups from the canvas's plugins, usable instrument names and
            // GroupTraitsRelatedInDataCollection, then asks for the defaults of the chosen mode.
            if (canvasItem.CanvasItemModel is ICanvasItemGroupSettings groupSettings)
                dic = groupSettings.GetGroupSetting();
            else
                dic = new GroupTraitSettingModel(canvas.Plugins, canvas.UsableInstruments.Items.Select(x => x.InstrumentName), canvas.GroupTraitsRelatedInDataCollection)
                .GetDefaultGroups(mode);

            var subItem = new BarSubItem
            {
                Content = TheGlobalization.Default.T(StringId.MenuCaption_Canvas_GroupSetting)
            };

            BarCheckItem curItem = null;

            // Items are added in the dictionary's enumeration order. Each one's display text comes
            // from GetGroupDispString, and an empty dictionary gives an empty submenu.
            foreach (var setting in dic)
            {
                string groupName = GroupTraitSettingModel.GetGroupDispString(setting.Key);

                if (mode == GroupTraitSettingModel.ModeEnum.Graph)
                {
                    // Graph mode uses independent check items, so any combination of traits can be
                    // on. CloseSubMenuOnClick false keeps the submenu open while several traits
                    // are toggled. The CommandParameter tuple holds the trait and its state before
                    // the click.
                    curItem = new BarCheckItem
                    {
                        Content = groupName,
                        Command = CanvasMenuCommandClass.ChangeGroupSetting,
                        CommandParameter = new Tuple<GroupTrait, bool>(setting.Key, setting.Value),
                        IsChecked = setting.Value,
                        CloseSubMenuOnClick = false
                    };
                }
                else
                {
                    // Data mode puts every item in check group 1, so checking one trait unchecks
                    // the others. AllowUncheckInGroup lets the checked one be cleared, leaving no
                    // trait selected.
                    curItem = new BarCheckItem
                    {
                        Content = groupName,
                        Command = CanvasMenuCommandClass.ChangeGroupSetting,
                        CommandParameter = new Tuple<GroupTrait, bool>(setting.Key, setting.Value),
                        IsChecked = setting.Value,
                        CloseSubMenuOnClick = false,
                        GroupIndex = 1,
                        AllowUncheckInGroup = true
                    };
                }

                // Each item goes into the submenu's Items collection, which is what the menu shows
                // as children when the submenu is hovered.
                subItem.Items.Add(curItem);
            }

            // The returned submenu is yielded straight into the context menu by both callers.
            return subItem;
        }
        #endregion
    }
}
