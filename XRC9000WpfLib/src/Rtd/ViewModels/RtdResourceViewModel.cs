/*
 * View model for one repeater resource. It is a DependencyObject whose values are dependency
 * properties, so WPF bindings and multi-bindings are notified when they change. Assigning
 * ResourceModel copies the model's peer, slot, flags and mode into these properties and reduces
 * the model's alerts to the single IsAlarmPresent flag. SessionViewModel is left out of that copy
 * and is set separately. As with any DependencyObject, the properties must be set on the thread
 * that created the instance.
 */
using System.Windows;
using SytaDor;
using XRC9000WpfLib.Rtd.Models;

namespace XRC9000WpfLib.Rtd.ViewModels
{
    public class RtdResourceViewModel : DependencyObject
    {
        /// <summary>
        /// Registered under the name "RepeaterPeerId" to match the CLR wrapper, so XAML bindings
        /// to RepeaterPeerId resolve to this dependency property and receive change notification.
        /// </summary>
        public static readonly DependencyProperty RepeaterPeerIdProperty =
            DependencyProperty.Register("RepeaterPeerId",
                                        typeof(int),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(0));

        /// <summary>
        /// As with every registration here, the name string must match the wrapper property's name.
        /// The defaults (0 or false) are what a binding sees until ResourceModel is first assigned.
        /// </summary>
        public static readonly DependencyProperty RepeaterSlotProperty =
            DependencyProperty.Register("RepeaterSlot",
                                        typeof(int),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(0));

        public static readonly DependencyProperty IsControlChannelProperty =
            DependencyProperty.Register("IsControlChannel",
                                        typeof(bool),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsInterferenceDetectedProperty =
            DependencyProperty.Register("IsInterferenceDetected",
                                        typeof(bool),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsBsiTransmittingProperty =
            DependencyProperty.Register("IsBsiTransmitting",
                                        typeof(bool),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsLockedProperty =
            DependencyProperty.Register("IsLocked",
                                        typeof(bool),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(false));

        /// <summary>
        /// Defaults to Idle so an unset row reads as idle rather than an undefined enum
        /// value.
        /// </summary>
        public static readonly DependencyProperty PeerModeProperty =
            DependencyProperty.Register("PeerMode",
                                        typeof(SytaDor.rtd.RepeaterStatus),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(SytaDor.rtd.RepeaterStatus.Idle));

        /// <summary>
        /// Defaults to null, meaning no session is attached. ResourceModel never sets it.
        /// </summary>
        public static readonly DependencyProperty SessionViewModelProperty =
            DependencyProperty.Register("SessionViewModel",
                                        typeof(RtdSessionViewModel),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(null));

        /// <summary>
        /// Derived rather than copied: ResourceModel sets it from AlertsAlarms.IsAlarmPresent(), or
        /// to false when the model has no alerts object.
        /// </summary>
        public static readonly DependencyProperty IsAlarmPresentProperty =
            DependencyProperty.Register("IsAlarmPresent",
                                        typeof(bool),
                                        typeof(RtdResourceViewModel),
                                        new UIPropertyMetadata(false));

        /// <summary>
        /// Write-only: there is no getter and the model instance is not kept, so the data can only
        /// be read back through the individual properties. A null value is ignored and the previous
        /// values remain.
        /// </summary>
        public RtdResourceModel ResourceModel
        {
            set
            {
                if(value != null)
                {
                    // SetValue raises change notification only when the new value differs, so
                    // assigning a model with unchanged data notifies no binding.
                    RepeaterPeerId = value.RepeaterPeerId;
                    RepeaterSlot = value.RepeaterSlot;
                    IsControlChannel = value.IsControlChannel;
                    IsInterferenceDetected = value.IsInterferenceDetected;
                    IsBsiTransmitting = value.IsBsiTransmitting;
                    IsLocked = value.IsLocked;
                    PeerMode = value.PeerMode;
                    // Example: a model whose AlertsAlarms is null turns a row that previously had
                    // an alarm back to IsAlarmPresent false.
                    if (value.AlertsAlarms != null)
                    {
                        IsAlarmPresent = value.AlertsAlarms.IsAlarmPresent();
                    }
                    else
                    {
                        IsAlarmPresent = false;
                    }
                }
            }
        }

        /// <summary>
        /// WPF bindings and styles call GetValue and SetValue directly and bypass these wrappers,
        /// so logic added to a getter or setter would not run for them.
        /// </summary>
        public int RepeaterPeerId
        {
            get
            {
                return (int)GetValue(RepeaterPeerIdProperty);
            }
            set
            {
                SetValue(RepeaterPeerIdProperty, value);
            }
        }

        public int RepeaterSlot
        {
            get
            {
                return (int)GetValue(RepeaterSlotProperty);
            }
            set
            {
                SetValue(RepeaterSlotProperty, value);
            }
        }

        public bool IsControlChannel
        {
            get
            {
                return (bool)GetValue(IsControlChannelProperty);
            }
            set
            {
                SetValue(IsControlChannelProperty, value);
            }
        }

        public bool IsInterferenceDetected
        {
            get
            {
                return (bool)GetValue(IsInterferenceDetectedProperty);
            }
            set
            {
                SetValue(IsInterferenceDetectedProperty, value);
            }
        }

        public bool IsBsiTransmitting
        {
            get
            {
                return (bool)GetValue(IsBsiTransmittingProperty);
            }
            set
            {
                SetValue(IsBsiTransmittingProperty, value);
            }
        }

        public bool IsLocked
        {
            get
            {
                return (bool)GetValue(IsLockedProperty);
            }
            set
            {
                SetValue(IsLockedProperty, value);
            }
        }

        /// <summary>
        /// Returns the Idle default from the metadata until a model has been assigned.
        /// </summary>
        public SytaDor.rtd.RepeaterStatus PeerMode
        {
            get
            {
                return (SytaDor.rtd.RepeaterStatus)GetValue(PeerModeProperty);
            }
            set
            {
                SetValue(PeerModeProperty, value);
            }
        }

        public RtdSessionViewModel SessionViewModel
        {
            get
            {
                return (RtdSessionViewModel)GetValue(SessionViewModelProperty);
            }
            set
            {
                SetValue(SessionViewModelProperty, value);
            }
        }

        public bool IsAlarmPresent
        {
            get
            {
                return (bool)GetValue(IsAlarmPresentProperty);
            }
            set
            {
                SetValue(IsAlarmPresentProperty, value);
            }
        }
    }
}
