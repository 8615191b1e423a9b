/*
 * Connects the host's adapter controller to the native adapter wrapper. The wrapper's constructor
 * sets up a slot 4 bytes into the wrapper, creates a proxy for it and subscribes that proxy to
 * seven controller events. Each event is passed to the matching Module1 handler together with the
 * wrapper pointer. StaticCleanup reads the same slot, detaches the proxy and frees the wrapper.
 * After that, any late notification finds a null pointer and is dropped.
 */
using dSPACE.ProjectExperimentInternalLib5;
using dSPACE.SignalEditor.ControlDeskAdapter;

internal partial struct DSCAdapterWrapper
{
	/// <summary>
	/// The managed side of the adapter wrapper: it receives the controller's notifications and
	/// passes them to the module with the native wrapper. After Detach it does nothing.
	/// </summary>
	internal unsafe class delegate_proxy_type
	{
		/// <summary>
		/// The native wrapper handed back to every Module1 handler. It is null once Detach has run.
		/// </summary>
		private DSCAdapterWrapper* wrapper;

		internal delegate_proxy_type(DSCAdapterWrapper* wrapper)
		{
			this.wrapper = wrapper;
		}

		internal void Attach()
		{
			AdapterController controller = AdapterController.Instance;
			controller.ModifiedChanged += ModifiedChanged;
			controller.SaveStateChanged += SaveStateChanged;
			controller.CloseRequested += CloseRequested;
			controller.OpenRequested += OpenRequested;
			controller.PropertyChanged += PropertyChanged;
			controller.ItemRelocated += ItemRelocated;
			controller.ItemRenamed += ItemRenamed;
		}

		internal void Detach()
		{
			AdapterController controller = AdapterController.Instance;
			controller.ModifiedChanged -= ModifiedChanged;
			controller.SaveStateChanged -= SaveStateChanged;
			controller.CloseRequested -= CloseRequested;
			controller.OpenRequested -= OpenRequested;
			controller.PropertyChanged -= PropertyChanged;
			controller.ItemRelocated -= ItemRelocated;
			controller.ItemRenamed -= ItemRenamed;
			// A delegate that is already running keeps its invocation list even after the handlers
			// are removed. So a notification can still reach this proxy after Detach, and this
			// null is what stops it from passing a freed wrapper on.
			wrapper = null;
		}

		private void ModifiedChanged(IDSNavigatorItem item, bool modified)
		{
			if (wrapper != null)
			{
				Module1.OnModifiedChanged(wrapper, item, modified);
			}
		}

		private void SaveStateChanged(IDSNavigatorItem item, bool modified)
		{
			if (wrapper != null)
			{
				Module1.OnSaveStateChanged(wrapper, item, modified);
			}
		}

		private void CloseRequested(IDSNavigatorItem item, bool saveBefore)
		{
			if (wrapper != null)
			{
				Module1.OnCloseRequested(wrapper, item, saveBefore);
			}
		}

		private void OpenRequested(IDSNavigatorItem item, bool modified)
		{
			if (wrapper != null)
			{
				Module1.OnOpenRequested(wrapper, item, modified);
			}
		}

		private void PropertyChanged(IDSNavigatorItem item, object[] args)
		{
			if (wrapper != null)
			{
				Module1.OnPropertyChanged(wrapper, item, args);
			}
		}

		private void ItemRelocated(IDSNavigatorItem item, object[] args)
		{
			if (wrapper != null)
			{
				Module1.OnItemRelocated(wrapper, item, args);
			}
		}

		private void ItemRenamed(IDSNavigatorItem item, object[] args)
		{
			if (wrapper != null)
			{
				Module1.OnItemRenamed(wrapper, item, args);
			}
		}
	}
}

internal partial class Module1
{
	/// <summary>
	/// The wrapper's constructor: its proxy, kept in the slot 4 bytes in, subscribes to the
	/// controller's seven notifications.
	/// </summary>
	internal unsafe static DSCAdapterWrapper* AdapterWrapperConstruct(DSCAdapterWrapper* o)
	{
		// StaticCleanup later reads this slot at offset 4 to get the proxy back, detach it and
		// free it.
		ProxyRootInit((ProxyRoot*)((nint)o + 4));
		GetDelegateProxy((msclr.delegate_map.@internal.delegate_proxy_factory*)o, o).Attach();
		return o;
	}
}
