/*
 * Keeps the list of channel views for a programmer device, each bound to a ChannelViewModel, and
 * exposes it to the UI as a copy sorted by channel. Public Add, Remove, Clear and
 * CloseSettingsWindows calls pack their arguments into an object array and pass them, tagged with
 * an Operation, to InvokeOnDispatcher. That method runs the change synchronously on the
 * application's UI dispatcher and usually raises a change notification for the sorted property.
 * PostAutodetectAction, FillBasicChannels and AdaptToDevice add and remove channels based on the
 * device count and the last device type read from RegistryHelper. Static helpers turn channel and
 * socket-board enums into ChannelDetails labels and package sizes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using USBEngine;

using TimeMachine.Helpers;
using TimeMachine.Helpers.Entities;
using TimeMachine.Views;

using TimeMachineCore;

#endregion

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// Owns the channel views shown by the UI; every mutation of the list goes through the WPF
    /// dispatcher, while reads such as Count and the lookups run on the calling thread.
    /// </summary>
    public class ChannelCollectionViewModel : BaseViewModel
    {
        #region Fields and Enums

        /// <summary>
        /// Selects which UI-thread action InvokeOnDispatcher performs on the container.
        /// </summary>
        enum Operation
		{
			/// <summary>
			/// Parameters are { isNotificationChannel, ChannelViewModel }; a null model adds
			/// nothing but still raises the notification.
			/// </summary>
			Add,
            /// <summary>
            /// Parameters are { channel, ModelParameters, socket board type }, in that index order,
            /// matching the array built by Add(ModelParameters, ...).
            /// </summary>
            AddChannelModel,
			/// <summary>
			/// Parameters are { isNotificationChannel, channel }; the view model gets
			/// M_SOCKET_INVALID as its board type, and no notification is raised.
			/// </summary>
			AddBasedOnChannel,
			Insert,
			/// <summary>
			/// Parameters are { channel, socket board type }.
			/// </summary>
			Remove,
			Clear,
			CloseSettings
		}

        /// <summary>
        /// The only store of views, kept in insertion order; sorting happens on each read of
        /// ThreadChannelObservableCollection. Each view's DataContext is expected to be a
        /// ChannelViewModel, because sorting and lookups cast it with as and then dereference it.
        /// </summary>
        private List<ChannelView> _internalChannelContainer;
        
        #endregion

        #region Properties
        
        public ObservableCollection<ChannelView> ThreadChannelObservableCollection
        {
            // Builds a fresh collection on every read, so items added to the returned collection
            // never reach the internal list. Bindings pick up changes only when
            // NotifyPropertyChanged is raised with this property's name. Views are ordered by the
            // underlying value of ChannelDetails.Channel.
            get 
            {
                //Sort...
                var sorted = _internalChannelContainer.OrderBy(c => (c.DataContext as ChannelViewModel).ChannelDetails.Channel);
                var ret = new ObservableCollection<ChannelView>();
                foreach(var item in sorted)
                {
                    ret.Add(item);
                }
                return ret; 
            }
        }

        /// <summary>
        /// Reads the list directly without the dispatcher, so it reflects only operations that have
        /// already completed.
        /// </summary>
        public int Count
        {
            get { return _internalChannelContainer.Count; }
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Dispatcher.Invoke blocks until the action has run on the UI thread, so a call from a
        /// background thread returns only after the list has changed. When called on the UI thread,
        /// the action runs inline. Callers that pass no arguments still supply an empty array.
        /// </summary>
        private void InvokeOnDispatcher(Operation operation, object parameters)
        {
            var _params = parameters as object[];

            switch (operation)
            {
                case Operation.Add:

                    (Application.Current as App).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            // A null model is skipped, but the finally block still raises the
                            // notification.
                            if (_params[1] != null)
                                _internalChannelContainer.Add(new ChannelView((Boolean)_params[0]) { DataContext = _params[1] });
                        }
                        catch { }
                        finally
                        {
                            NotifyPropertyChanged("ThreadChannelObservableCollection");
                        }
                    });

                    break;

                // ModelAdapter receives the new view model by ref and may replace it or set it to
                // null; only a non-null result is added.
                case Operation.AddChannelModel:

                    (Application.Current as App).Dispatcher.Invoke(() =>
                    {
                        //Assign model 
                        var model = new ChannelViewModel((M_SiT_ProgrammerChannels)_params[0], (M_socket_board_type_t)_params[2]);
                        ((ModelParameters)_params[1]).ModelAdapter(ref model);

                        //Add to container (Now!)
                        if (model != null)
                        {
                            _internalChannelContainer.Add(new ChannelView(false) { DataContext = model });
                            NotifyPropertyChanged("ThreadChannelObservableCollection");
                        }
                    });

                    break;

                // No notification is raised here; FillBasicChannels and PostAutodetectAction raise
                // it themselves once their adds are done.
                case Operation.AddBasedOnChannel:

                    (Application.Current as App).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            _internalChannelContainer.Add(new ChannelView((Boolean)_params[0]) { DataContext = new ChannelViewModel((M_SiT_ProgrammerChannels)_params[1], M_socket_board_type_t.M_SOCKET_INVALID) });
                        }
                        catch { }
                    });

                    break;

                case Operation.Insert:

                    (Application.Current as App).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            _internalChannelContainer.Add(new ChannelView((Boolean)_params[0]) { DataContext = _params[1] });
                        }
                        catch { }
                        finally
                        {
                            NotifyPropertyChanged("ThreadChannelObservableCollection");
                        }
                    });

                    break;

                case Operation.Remove:

                    (Application.Current as App).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            // GetViewByChannel matches by channel. If no view matches, First
                            // throws; the catch swallows it, so nothing is removed and no
                            // notification is raised.
                            _internalChannelContainer.Remove(GetViewByChannel((M_SiT_ProgrammerChannels)_params[0], (M_socket_board_type_t)_params[1]));
                            NotifyPropertyChanged("ThreadChannelObservableCollection");

                            // Whenever the last view is removed, the list is refilled with one
                            // notification view for AUTODETECT_NO_METHOD_SET. Add re-enters
                            // InvokeOnDispatcher from inside this UI-thread action, which runs
                            // inline.
                            if (_internalChannelContainer.Count == 0)
                            {
                                Add(true, new ChannelViewModel(M_SiT_ProgrammerChannels.AUTODETECT_NO_METHOD_SET, M_socket_board_type_t.M_SOCKET_INVALID));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });

                    break;

                case Operation.Clear:

                    (Application.Current as App).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            // The finally block raises the notification even for an already-empty
                            // list.
                            _internalChannelContainer.Clear();
                        }
                        catch { }
                        finally
                        {
                            NotifyPropertyChanged("ThreadChannelObservableCollection");
                        }
                    });

                    break;

                case Operation.CloseSettings:

                    (Application.Current as App).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            // If closing the window of one view throws, the loop stops at that
                            // view; the finally block still raises the notification.
                            foreach (ChannelView channelView in _internalChannelContainer)
                            {
                                (channelView.DataContext as ChannelViewModel)._settingsWindow.Close();
                            }
                        }
                        catch { }
                        finally
                        {
                            NotifyPropertyChanged("ThreadChannelObservableCollection");
                        }
                    });

                    break;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The list must exist before Count, the sorted property or any lookup is used.
        /// </summary>
        public ChannelCollectionViewModel()
        {
            _internalChannelContainer = new List<ChannelView>();
        }

        /// <summary>
        /// Adds as a regular channel view, with isNotificationChannel false.
        /// </summary>
        public void Add(ChannelViewModel model)
        {
            InvokeOnDispatcher(Operation.Add, new object[] { false, model });
        }

        /// <summary>
        /// The array order (channel, parameters, board type) must match the indices read by the
        /// AddChannelModel case.
        /// </summary>
        public void Add(ModelParameters parameters, M_SiT_ProgrammerChannels channel, M_socket_board_type_t socketBoardType)
        {
            InvokeOnDispatcher(Operation.AddChannelModel, new object[] { channel, parameters, socketBoardType });
        }

        public void Add(bool isNotificationChannel, ChannelViewModel model)
        {
            InvokeOnDispatcher(Operation.Add, new object[] { isNotificationChannel, model });
        }

        /// <summary>
        /// Creates the view model from the channel alone, with an invalid board type.
        /// </summary>
        public void Add(bool isNotificationChannel, M_SiT_ProgrammerChannels channel)
        {
            InvokeOnDispatcher(Operation.AddBasedOnChannel, new object[] { isNotificationChannel, channel });
        }

        /// <summary>
        /// The removal and any placeholder re-add complete before this returns, because the
        /// dispatcher call is synchronous.
        /// </summary>
        public void Remove(M_SiT_ProgrammerChannels channel, M_socket_board_type_t socketBoardType)
        {
            InvokeOnDispatcher(Operation.Remove, new object[] { channel, socketBoardType });
        }

        public void Clear()
        {
            InvokeOnDispatcher(Operation.Clear, new object[0]);
        }

        public ChannelView GetViewByChannel(M_SiT_ProgrammerChannels channel, M_socket_board_type_t socketBoardType)
        {
            // Returns the first view whose view model's channel equals channel. If there is no
            // match, First throws InvalidOperationException.
            var view = _internalChannelContainer.Where(c => (c.DataContext as ChannelViewModel).ChannelDetails.Channel == channel).First();
            if (view != null)
                return view;
            throw new Exception();
        }

        public void CloseSettingsWindows()
        {
            InvokeOnDispatcher(Operation.CloseSettings, new object[0]);
        }

        /// <summary>
        /// Enables or disables every view except the one bound to currentChannelModel, compared by
        /// reference. This is not marshalled to the dispatcher, so it must be called on the UI
        /// thread.
        /// </summary>
        public void ChangeChannelsStateFromCollection(Boolean state, ChannelViewModel currentChannelModel)
        {
            foreach (ChannelView channelView in _internalChannelContainer)
            {
                // Views are compared by reference to currentChannelModel, so only that exact
                // instance keeps its enabled state.
                if ((channelView.DataContext as ChannelViewModel) != currentChannelModel)
                {
                    channelView.IsEnabled = state;
                }
            }
        }

        /// <summary>
        /// With 0 views, adds the notification placeholder; with 1 view, does nothing; with more
        /// than 1, removes the AUTODETECT_NO_METHOD_SET view. Example: the placeholder plus
        /// CHANNEL_1 and CHANNEL_2 gives a count of 3, and the placeholder is removed, leaving 2.
        /// </summary>
        public void PostAutodetectAction()
        {
            if (Count == 0)
            {
                Add(true, M_SiT_ProgrammerChannels.AUTODETECT_NO_METHOD_SET);
                // Needed because the AddBasedOnChannel path raises no notification.
                NotifyPropertyChanged("ThreadChannelObservableCollection");
            }
            else if (Count > 1)
            {
                // If no placeholder is present, the lookup inside Remove fails and the list is
                // left as it is.
                Remove(M_SiT_ProgrammerChannels.AUTODETECT_NO_METHOD_SET, M_socket_board_type_t.M_SOCKET_INVALID);
            }
        }

        public void FillBasicChannels()
        {
            // Clear is synchronous, so the adds below always land in an empty list.
            Clear();

            // A null or empty device type leaves the list empty, and no further notification is
            // raised beyond Clear's.
            if (!String.IsNullOrEmpty(RegistryHelper.LastDeviceTypeAttached))
            {
                Add(false, M_SiT_ProgrammerChannels.CHANNEL_1);
                Add(false, M_SiT_ProgrammerChannels.CHANNEL_2);

                // Any non-empty value other than "2" gets only CHANNEL_1 and CHANNEL_2. Example:
                // "2" gives three views, "4" gives two.
                if (RegistryHelper.LastDeviceTypeAttached == "2")
                    Add(false, M_SiT_ProgrammerChannels.CHANNEL_3);

                NotifyPropertyChanged("ThreadChannelObservableCollection");
            }
        }

        public void AdaptToDevice()
        {
            // Device types other than "2" and "4" leave the list unchanged.
            var lastAttachedDeviceType = RegistryHelper.LastDeviceTypeAttached;
            if (string.IsNullOrEmpty(lastAttachedDeviceType))
                return;

            // For type "2", one CHANNEL_3 view is added beside the two basic channels, so a count
            // of 2 becomes 3. For type "4", CHANNEL_3 is removed whenever the count is not 2.
            if (lastAttachedDeviceType.Equals("2") && Count == 2)
                Add(false, new ChannelViewModel(M_SiT_ProgrammerChannels.CHANNEL_3, M_socket_board_type_t.M_SOCKET_INVALID));
            // With a count of 0, or with no CHANNEL_3 view present, the removal's lookup fails and
            // nothing changes.
            if (lastAttachedDeviceType.Equals("4") && Count != 2)
                Remove(M_SiT_ProgrammerChannels.CHANNEL_3, M_socket_board_type_t.M_SOCKET_INVALID);
        }

        /// <summary>
        /// The first ChannelDetails argument is the recognised channel, or AUTODETECT_NO_METHOD_SET
        /// for any other value. The second argument always keeps the value passed in. Example:
        /// CHANNEL_2 gives "[Ch2]", and any other channel gives an empty label.
        /// </summary>
        public static ChannelDetails ChannelToString(M_SiT_ProgrammerChannels channel)
        {
            switch (channel)
            {
                case M_SiT_ProgrammerChannels.CHANNEL_1:
                    return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "[Ch1]");

                case M_SiT_ProgrammerChannels.CHANNEL_2:
                    return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "[Ch2]");

                case M_SiT_ProgrammerChannels.CHANNEL_3:
                    return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_3, channel, "[Ch3]");

                default:
                    return new ChannelDetails(M_SiT_ProgrammerChannels.AUTODETECT_NO_METHOD_SET, channel, String.Empty);
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Example: "channel_1", null and unknown strings all
        /// fall to AUTODETECT_NO_METHOD_SET.
        /// </summary>
        public static M_SiT_ProgrammerChannels StringToChannel(String channel)
        {
            switch (channel)
            {
                case "Channel_1":
                    return M_SiT_ProgrammerChannels.CHANNEL_1;

                case "Channel_2":
                    return M_SiT_ProgrammerChannels.CHANNEL_2;

                case "Channel_3":
                    return M_SiT_ProgrammerChannels.CHANNEL_3;

                default:
                    return M_SiT_ProgrammerChannels.AUTODETECT_NO_METHOD_SET;
            }
        }

        /// <summary>
        /// Looks up a package-size label by channel, then by socket board type. M_SOCKET_INVALID
        /// and any unlisted board type break out to the fallback. Example: CHANNEL_2 with
        /// M_ADAPTER_5029B gives "7.0x5.0mm", while CHANNEL_1 with the same board gives
        /// "5.0x3.2mm".
        /// </summary>
        public static ChannelDetails PackageSizeToString(M_SiT_ProgrammerChannels channel, M_socket_board_type_t socketBoardType)
        {
            switch (channel)
            {
                case M_SiT_ProgrammerChannels.CHANNEL_1:

                    switch (socketBoardType)
                    {
                        case M_socket_board_type_t.M_SOCKET_INVALID:      //Socket 1  
                            break;

                        case M_socket_board_type_t.M_SOCKET_DRAFT_1:      //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "7.0x5.0mm");

                        case M_socket_board_type_t.M_SOCKET_DRAFT_2:      //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "3.2x2.5mm");

                        case M_socket_board_type_t.M_SOCKET_MASTER:       //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "7.0x5.0mm");

                        case M_socket_board_type_t.M_SOCKET_3113:         //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "7.0x5.0mm");

                        case M_socket_board_type_t.M_SOCKET_3104:         //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "2.0x1.6mm");

                        case M_socket_board_type_t.M_ADAPTER_5029B:       //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "5.0x3.2mm");

                        case M_socket_board_type_t.M_ADAPTER_5270B:       //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "2.0x1.6mm");

                        case M_socket_board_type_t.M_ADAPTER_7050B:       //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "2.7x2.4mm");

                        case M_socket_board_type_t.M_ADAPTER_7050C:       //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "2.7x2.4mm");

                        case M_socket_board_type_t.M_ADAPTER_TO383C:      //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "SOT23-5");

                        case M_socket_board_type_t.M_ADAPTER_PIN_DIP2:    //Socket 1  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_1, channel, "DIP");
                    }

                    break;

                case M_SiT_ProgrammerChannels.CHANNEL_2:

                    switch (socketBoardType)
                    {
                        case M_socket_board_type_t.M_SOCKET_INVALID:      //Socket 2  
                            break;

                        case M_socket_board_type_t.M_SOCKET_DRAFT_1:      //Socket 2  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "5.0x3.2mm");

                        case M_socket_board_type_t.M_SOCKET_DRAFT_2:      //Socket 2  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "3.5x3.0mm");

                        case M_socket_board_type_t.M_SOCKET_MASTER:       //Socket 2  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "5.0x3.2mm");

                        case M_socket_board_type_t.M_SOCKET_3113:         //Socket 2  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "5.0x3.2mm");

                        case M_socket_board_type_t.M_SOCKET_3104:         //Socket 2
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "2.7x2.4mm");

                        case M_socket_board_type_t.M_ADAPTER_5029B:       //Socket 2
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "7.0x5.0mm");

                        case M_socket_board_type_t.M_ADAPTER_5270B:       //Socket 2
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "2.5x2.0mm");

                        case M_socket_board_type_t.M_ADAPTER_7050B:       //Socket 2
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "3.2x2.5mm");

                        case M_socket_board_type_t.M_ADAPTER_7050C:       //Socket 2
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "3.2x2.5mm");

                        case M_socket_board_type_t.M_ADAPTER_TO383C:      //Socket 2
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "3.2x2.5mm");

                        case M_socket_board_type_t.M_ADAPTER_PIN_DIP2:    //Socket 2
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_2, channel, "uSD");
                    }

                    break;

                case M_SiT_ProgrammerChannels.CHANNEL_3:

                    // CHANNEL_3 has labels only for M_SOCKET_DRAFT_1 and M_SOCKET_3104; every
                    // other board falls to the fallback.
                    switch (socketBoardType)
                    {
                        case M_socket_board_type_t.M_SOCKET_DRAFT_1:      //Socket 3  
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_3, channel, "2.5x2.0mm");

                        case M_socket_board_type_t.M_SOCKET_3104:         //Socket 3
                            return new ChannelDetails(M_SiT_ProgrammerChannels.CHANNEL_3, channel, "3.2x2.5mm");
                    }

                    break;
            }

            // The fallback keeps the requested channel as the second argument, with
            // AUTODETECT_NO_METHOD_SET and an empty label.
            return new ChannelDetails(M_SiT_ProgrammerChannels.AUTODETECT_NO_METHOD_SET, channel, String.Empty);
        }

        #endregion
    }
}
