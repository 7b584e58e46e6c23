using System;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Resets the window's controls to a fixed state. Each flag is read from Constants and
		/// treated as true when nonzero, so the resulting state comes from those values rather than
		/// from this code.
		/// </summary>
		private void ApplyControlStates(object sender, EventArgs e)
		{
			SelfHolder08.Invoke(this.browseButton2, Constants.GetResourceId(24944) != 0);
			SelfHolder08.Invoke(this.cancelButton2, Constants.GetResourceId(24948) != 0);
			// The text box is cleared before its enabled state is set, so it starts empty
			// whichever state it ends in.
			ControlClearer.Invoke(this.excludeTextBox);
			ControlEnabler.Invoke(this.excludeTextBox, Constants.GetResourceId(24952) != 0);
			ControlEnabler.Invoke(this.addExclusionButton, Constants.GetResourceId(24956) != 0);
			SelfHolder08.Invoke(this.exactMatchCheck, Constants.GetResourceId(24960) != 0);
			ControlEnabler.Invoke(this.encodingCombo, Constants.GetResourceId(24964) != 0);
			this.isBusy = (Constants.GetResourceId(24968) != 0);
			// The output box is cleared before its colour and the next value are applied, so
			// earlier content never shows with the new settings.
			ControlClearer.Invoke(this.OutputBox);
			SelfHolder88.Invoke(this.OutputBox, this.TextColor);
			Holder1132.Invoke(this.OutputBox, SelfHolder392.Call());
			this.Options4.IsActive = (Constants.GetResourceId(24972) != 0);
			ControlEnabler.Invoke(this.Options4, Constants.GetResourceId(24976) != 0);
			ControlClearer.Invoke(this.commentBox);
			ControlEnabler.Invoke(this.commentBox, Constants.GetResourceId(24980) != 0);
			ControlTextSetter.Invoke(this.optionsGroup3, ResourceStrings.GetKey(33789));
			ControlEnabler.Invoke(this.CopyButton2, Constants.GetResourceId(24984) != 0);
			ControlEnabler.Invoke(this.CopyButton, Constants.GetResourceId(24988) != 0);
			SelfHolder08.Invoke(this.pageSizeBox, Constants.GetResourceId(24992) != 0);
			SelfHolder792.Invoke(this.pageSizeBox, Constants.GetResourceId(24996));
			Preferences.Invoke(this.pageSizeBox, ResourceStrings.GetKey(71866));
			SelfHolder08.Invoke(this.domainComboBox, Constants.GetResourceId(25000) != 0);
			SelfHolder792.Invoke(this.domainComboBox, Constants.GetResourceId(25004));
			ControlEnabler.Invoke(this.searchBox, Constants.GetResourceId(25008) != 0);
			ControlTextSetter.Invoke(this.hintLabel5, "");
			SelfHolder08.Invoke(this.driveComboBox, Constants.GetResourceId(25012) != 0);
			ControlEnabler.Invoke(this.SearchBox2, Constants.GetResourceId(25016) != 0);
			SelfHolder08.Invoke(this.browseButton, Constants.GetResourceId(25020) != 0);
			SelfHolder08.Invoke(this.exclusionTypeComboBox, Constants.GetResourceId(25024) != 0);
			ControlEnabler.Invoke(this.cancelButton2, Constants.GetResourceId(25028) != 0);
			SelfHolder88.Invoke(this.chartPanel, this.HighlightColor2);
			// When the selected exclusion type matches this key, the method returns here. The
			// second check, and the text reset at its end, run only when this one fails.
			if (GraphSegment.Invoke(BlockPool.Invoke(InstanceHolder1012.Invoke(this.exclusionTypeComboBox)), ResourceStrings.GetKey(73404)))
			{
				ControlEnabler.Invoke(this.exactMatchCheck, Constants.GetResourceId(25032) != 0);
				return;
			}
			if (GraphSegment.Invoke(BlockPool.Invoke(InstanceHolder1012.Invoke(this.exclusionTypeComboBox)), ResourceStrings.GetKey(73318)))
			{
				VisitorCore.Invoke(this.exactMatchCheck, Constants.GetResourceId(25036) != 0);
				ControlEnabler.Invoke(this.exactMatchCheck, Constants.GetResourceId(25040) != 0);
				ControlTextSetter.Invoke(this.excludeTextBox, ImageHolder.Call());
			}
		}

		private void OnSearchTextChanged2(object sender, EventArgs e)
		{
			// There is no else branch. When the check fails, the button keeps whatever state it
			// already had.
			if (EmptyChecker.Call(ComponentHolder111.Invoke(this.excludeTextBox), string.Empty))
			{
				ControlEnabler.Invoke(this.addExclusionButton, Constants.GetResourceId(25044) != 0);
			}
		}

		private void UpdateToolbar()
		{
			// Counter texts are set before each control's flag is applied, so a control that is
			// shown again shows the reset text.
			ControlVisibility.Invoke(this.loadProgress2, Constants.GetResourceId(25048) != 0);
			SelfHolder1022.Invoke(this.exportButton, Constants.GetResourceId(25052) != 0);
			SelfHolder1022.Invoke(this.nextRecordButton, Constants.GetResourceId(25056) != 0);
			StatusTextSetter.Invoke(this.recordNumberTextBox, ResourceStrings.GetKey(1827));
			SelfHolder1022.Invoke(this.recordNumberTextBox, Constants.GetResourceId(25060) != 0);
			StatusTextSetter.Invoke(this.pageCountLabel, ResourceStrings.GetKey(1827));
			SelfHolder1022.Invoke(this.pageCountLabel, Constants.GetResourceId(25064) != 0);
			SelfHolder1022.Invoke(this.addButton, Constants.GetResourceId(25068) != 0);
			SelfHolder1022.Invoke(this.addRecordButton, Constants.GetResourceId(25072) != 0);
			SelfHolder1022.Invoke(this.deleteButton, Constants.GetResourceId(25076) != 0);
			StatusTextSetter.Invoke(this.recordCountLabel, "");
			// The filter box text is emptied before its other setting and flag are applied.
			StatusTextSetter.Invoke(this.recordFilterTextBox, "");
			SingletonHolder36.Invoke(this.recordFilterTextBox, ByteRegistry.Call());
			SelfHolder1022.Invoke(this.recordFilterTextBox, Constants.GetResourceId(25080) != 0);
		}

		private void OnNextPageClick(object sender, EventArgs e)
		{
			// Moves within the loaded range only when at least two pages lie before the current
			// position. For example, with position 250 and PageSize 100, 150 >= 100 holds.
			if (CurrentPageGetter.Invoke(this.Loader) - this.Loader.PageSize >= this.Loader.PageSize)
			{
				// The scrolled row, the selected row and the binding position are all derived from
				// num, so they stay in step.
				int num = CurrentPageGetter.Invoke(this.Loader) - this.Loader.PageSize + Holder1352.Invoke(this.Loader) - Constants.GetResourceId(25084);
				InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(this.resultsGrid), num - Holder1352.Invoke(this.Loader) + Constants.GetResourceId(25088)), Constants.GetResourceId(25092) != 0);
				GridRowSelector.Invoke(this.resultsGrid, num);
				ComponentHolder058.Invoke(this.Bindings, num - Holder1352.Invoke(this.Loader) + Constants.GetResourceId(25096));
				return;
			}
			// Otherwise the position wraps to the remainder, for example 150 % 100 = 50. PageSize
			// must be nonzero here or the modulo throws DivideByZeroException.
			SharedInstanceHolder018.Invoke(this.Loader, CurrentPageGetter.Invoke(this.Loader) % this.Loader.PageSize);
			PageStateSetter.Invoke(this.Loader, Constants.GetResourceId(25100));
			GridRowSelector.Invoke(this.resultsGrid, CurrentPageGetter.Invoke(this.Loader));
			InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(this.resultsGrid), CurrentPageGetter.Invoke(this.Loader) + Holder1352.Invoke(this.Loader)), Constants.GetResourceId(25104) != 0);
			this.UpdateGridStatus(this.resultsGrid, SharedInstanceHolder087.Call(Constants.GetResourceId(25108), CurrentPageGetter.Invoke(this.Loader) + Holder1352.Invoke(this.Loader)));
			ComponentHolder058.Invoke(this.Bindings, CurrentPageGetter.Invoke(this.Loader));
		}

		private void OnPreviousPageClick(object sender, EventArgs e)
		{
			// Takes this branch only while a full page past the current position still lies below
			// the grid's row count.
			if (CurrentPageGetter.Invoke(this.Loader) + this.Loader.PageSize < RecordFile.Invoke(SelfHolder30.Invoke(this.resultsGrid)))
			{
				int num = CurrentPageGetter.Invoke(this.Loader) + this.Loader.PageSize - Holder1352.Invoke(this.Loader) + Constants.GetResourceId(25112);
				InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(this.resultsGrid), num + Holder1352.Invoke(this.Loader) - Constants.GetResourceId(25116)), Constants.GetResourceId(25120) != 0);
				GridRowSelector.Invoke(this.resultsGrid, num);
				ComponentHolder058.Invoke(this.Bindings, num + Holder1352.Invoke(this.Loader) - Constants.GetResourceId(25124));
				return;
			}
			// When neither condition holds, the click leaves the grid and bindings unchanged.
			if (ShaderBinding.Invoke(this.Loader) + Constants.GetResourceId(25128) == DockHolder.Invoke(this.Loader) - Constants.GetResourceId(25132))
			{
				int num2 = RecordFile.Invoke(SelfHolder30.Invoke(this.resultsGrid)) - (CurrentPageGetter.Invoke(this.Loader) + Constants.GetResourceId(25136)) - (this.Loader.PageSize - Holder1352.Invoke(this.Loader) - Constants.GetResourceId(25140));
				// Selection and status are updated only when the computed remaining span, num2, is
				// smaller than this threshold.
				if (Holder1352.Invoke(this.Loader) + Constants.GetResourceId(25144) > num2)
				{
					GridRowSelector.Invoke(this.resultsGrid, CurrentPageGetter.Invoke(this.Loader));
					this.UpdateGridStatus(this.resultsGrid, SharedInstanceHolder087.Call(Constants.GetResourceId(25148), CurrentPageGetter.Invoke(this.Loader)));
					ComponentHolder058.Invoke(this.Bindings, CurrentPageGetter.Invoke(this.Loader));
				}
			}
		}

		private void OnClearSearchClick(object sender, EventArgs e)
		{
			StreamFork.Invoke(this.recordFilterTextBox, ExplorerSlot114.Call(ResourceStrings.GetKey(73425), this.SortColumn));
			// The filter handler is called directly after the text reset, passing the same event
			// args, so the filter is applied again.
			OnRecordFilterTextChanged(this.recordFilterTextBox, e);
		}
	}
}
