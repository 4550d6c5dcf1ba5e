/*
 * Turns events from an RtdDataCoupler into bindable WPF state. Resources and sessions are wrapped
 * in view models and indexed in two dictionaries by string keys. Session view models are moved
 * among the pending, active and history collections according to their BucketState. Every change
 * to the maps and collections runs through the view dispatcher with a synchronous Invoke at
 * DataBind priority, and is skipped when no dispatcher is set. Start installs the filter, the
 * sorting and the event handlers before starting the coupler; Stop reverses this on the dispatcher
 * and clears everything. New resources and sessions also feed the filter's offer lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using XRC9000WpfLib.Rtd.DataProviders;
using XRC9000WpfLib.Rtd.Filters;
using XRC9000WpfLib.Rtd.Models;
using XRC9000WpfLib.Util.ObservableCollectionHelpers;
using SytaDor;

namespace XRC9000WpfLib.Rtd.ViewModels
{
  public class RtdViewModel : DependencyObject
  {
    private RtdDataCoupler rtdDataCoupler = null;
    private Dispatcher viewDispatcher = null;

    /// <summary>
    /// Cap on the history collection; once it is exceeded, the oldest history session is dropped
    /// from the collection and from the session map, and the coupler is told to stop tracking it.
    /// </summary>
    private int maxHistorySessions = 1000; // determines the maximum sessions retained in the HistorySessions bucket

    private RtdViewModelFilter filter = new RtdViewModelFilter();
    private SortableObservableCollection<RtdResourceViewModel> currentResources = new SortableObservableCollection<RtdResourceViewModel>();

    private PauseableObservableCollection<RtdSessionViewModel> pendingSessions = new PauseableObservableCollection<RtdSessionViewModel>();
    private PauseableObservableCollection<RtdSessionViewModel> activeSessions = new PauseableObservableCollection<RtdSessionViewModel>();
    private PauseableObservableCollection<RtdSessionViewModel> historySessions = new PauseableObservableCollection<RtdSessionViewModel>();

    /// <summary>
    /// Resources are keyed "peerId:slot" and sessions by the string form of the session id; both
    /// maps are changed only inside dispatcher actions.
    /// </summary>
    private Dictionary<string, RtdResourceViewModel> resourceMap = new Dictionary<string, RtdResourceViewModel>();
    private Dictionary<string, RtdSessionViewModel> sessionMap = new Dictionary<string, RtdSessionViewModel>();


    /// <summary>
    /// Forwards subscriptions to the coupler; while no coupler is set, as after Stop, adding or
    /// removing a handler is silently ignored.
    /// </summary>
    public event RtdDataProviderFailedEventHandler DataProviderFailed
    {
      add
      {
        if (rtdDataCoupler != null)
        {
          rtdDataCoupler.DataProviderFailed += value;
        }
      }
      remove
      {
        if (rtdDataCoupler != null)
        {
          rtdDataCoupler.DataProviderFailed -= value;
        }
      }
    }

    public RtdViewModelFilter Filter
    {
      get
      {
        return filter;
      }
    }

    public ObservableCollection<RtdResourceViewModel> CurrentResources
    {
      get
      {
        return currentResources;
      }
    }

    public PauseableObservableCollection<RtdSessionViewModel> PendingSessions
    {
      get
      {
        return pendingSessions;
      }
    }

    public PauseableObservableCollection<RtdSessionViewModel> ActiveSessions
    {
      get
      {
        return activeSessions;
      }
    }

    public PauseableObservableCollection<RtdSessionViewModel> HistorySessions
    {
      get
      {
        return historySessions;
      }
    }


    /// <summary>
    /// Only stores its arguments; nothing is subscribed or started until Start.
    /// </summary>
    public RtdViewModel(RtdDataCoupler rtdDataCoupler, Dispatcher viewDispatcher)
    {
      this.rtdDataCoupler = rtdDataCoupler;
      this.viewDispatcher = viewDispatcher;
    }

    /// <summary>
    /// Does nothing without a coupler. The filter and sort comparers are installed before the
    /// handlers are attached and the coupler is started, so the first items already arrive in
    /// filtered, sorted views.
    /// </summary>
    public void Start()
    {
      if (rtdDataCoupler != null)
      {
        filter.SetSessionOcFilter(pendingSessions);
        filter.SetSessionOcFilter(activeSessions);
        filter.SetSessionOcFilter(historySessions);
        ListCollectionView pendingSessionsView = CollectionViewSource.GetDefaultView(pendingSessions) as ListCollectionView;
        pendingSessionsView.CustomSort = new RtdPendingSessionsComparer();
        ListCollectionView currentResourcesView = CollectionViewSource.GetDefaultView(currentResources) as ListCollectionView;
        currentResourcesView.CustomSort = new RtdResourcesComparer();
        rtdDataCoupler.ResourceAdded += rtdController_ResourceAdded;
        rtdDataCoupler.ResourceRemoved += rtdController_ResourceRemoved;
        rtdDataCoupler.ResourceUpdated += rtdController_ResourceUpdated;
        rtdDataCoupler.SessionAdded += rtdController_SessionAdded;
        rtdDataCoupler.SessionUpdated += rtdController_SessionUpdated;
        rtdDataCoupler.SessionIdChanged += rtdController_SessionIdChanged;
        rtdDataCoupler.SessionEnded += rtdDataCoupler_SessionEnded;
        rtdDataCoupler.Start();
      }
    }

    /// <summary>
    /// All teardown runs as one action on the dispatcher, which blocks the caller until it is done;
    /// with no dispatcher, as on a second call after the first cleared it, nothing happens.
    /// Handlers are detached before the coupler is stopped. Once filter is null, later adds no
    /// longer feed the filter options.
    /// </summary>
    public void Stop()
    {
      Action updateView = () =>
      {
        if (rtdDataCoupler != null)
        {
          rtdDataCoupler.ResourceAdded -= rtdController_ResourceAdded;
          rtdDataCoupler.ResourceRemoved -= rtdController_ResourceRemoved;
          rtdDataCoupler.ResourceUpdated -= rtdController_ResourceUpdated;
          rtdDataCoupler.SessionAdded -= rtdController_SessionAdded;
          rtdDataCoupler.SessionUpdated -= rtdController_SessionUpdated;
          rtdDataCoupler.SessionIdChanged -= rtdController_SessionIdChanged;
          rtdDataCoupler.SessionEnded -= rtdDataCoupler_SessionEnded;
          rtdDataCoupler.Stop();
          rtdDataCoupler = null;
          viewDispatcher = null;
        }
        if (filter != null)
        {
          ListCollectionView pendingSessionsView = CollectionViewSource.GetDefaultView(pendingSessions) as ListCollectionView;
          if (pendingSessionsView != null)
          {
            pendingSessionsView.CustomSort = new RtdPendingSessionsComparer();
          }
          filter.RemoveSessionOcFilter(pendingSessions);
          filter.RemoveSessionOcFilter(activeSessions);
          filter.RemoveSessionOcFilter(historySessions);
          filter.CleanUp();
          filter = null;
          PendingSessions.Clear();
          ActiveSessions.Clear();
          HistorySessions.Clear();
        }
      };

      if (viewDispatcher != null)
      {
        viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
      }
    }

    #region Data Coupler event handlers
    /// <summary>
    /// Each handler runs on whatever thread the coupler raises it on, and only forwards to a helper
    /// that moves the work onto the dispatcher.
    /// </summary>
    void rtdController_ResourceAdded(RtdResourceModel resourceModel)
    {
      AddResource(resourceModel);
    }

    void rtdController_ResourceRemoved(RtdResourceModel resourceModel)
    {
      RemoveResource(resourceModel);
    }

    void rtdController_ResourceUpdated(RtdResourceModel resourceModel)
    {
      UpdateResource(resourceModel);
    }

    void rtdController_SessionAdded(RtdSessionModel sessionModel)
    {
      AddSession(sessionModel);
    }

    void rtdController_SessionUpdated(RtdSessionModel sessionModel)
    {
      UpdateSession(sessionModel);
    }

    void rtdController_SessionIdChanged(RtdSessionModel sessionModel, Tuuid previousSessionId)
    {
      UpdateSessionId(sessionModel, previousSessionId);
    }

    private void rtdDataCoupler_SessionEnded(RtdSessionModel sessionModel)
    {
      EndSession(sessionModel);
    }
    #endregion

    #region Helper methods

    /// <summary>
    /// Example: peer id 12 and slot 2 give the key "12:2".
    /// </summary>
    string BuildResourceKey(int peerId, int slot)
    {
      return $"{peerId}:{slot}";
    }

    string BuildSessionKey(Tuuid sessionId)
    {
      return sessionId.ToString();
    }

    /// <summary>
    /// The view model is built on the dispatcher and keyed by the peer id and slot it reports once
    /// ResourceModel is set. If that key is already mapped, the new view model is discarded and the
    /// first one is kept.
    /// </summary>
    void AddResource(RtdResourceModel resourceModel)
    {
      if (resourceModel != null)
      {
        var updateView =
          new Action(() =>
          {
            RtdResourceViewModel resourceVm = new RtdResourceViewModel();
            resourceVm.ResourceModel = resourceModel;
            string mapKey = BuildResourceKey(resourceVm.RepeaterPeerId, resourceVm.RepeaterSlot);
            if (!resourceMap.ContainsKey(mapKey))
            {
              resourceMap.Add(mapKey, resourceVm);
              currentResources.Add(resourceVm);
              if (filter != null)
              {
                filter.AddResourcePropertiesToFilterOptions(resourceVm);
              }
            }
          });
        if (viewDispatcher != null)
        {
          viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
        }
      }
    }

    /// <summary>
    /// Unlike AddResource, the key comes straight from the model; a key that is not in the map is
    /// ignored.
    /// </summary>
    void RemoveResource(RtdResourceModel resourceModel)
    {
      if (resourceModel != null)
      {
        RtdResourceViewModel resourceVm = null;
        var mapKey = BuildResourceKey(resourceModel.RepeaterPeerId, resourceModel.RepeaterSlot);
        // The map entry and the collection are both changed on the dispatcher.
        var updateView = new Action(() =>
        {
          if (resourceMap.TryGetValue(mapKey, out resourceVm))
          {
            resourceMap.Remove(mapKey);
            currentResources.Remove(resourceVm);
          }
        });
        if (viewDispatcher != null)
        {
          viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
        }
      }
    }

    /// <summary>
    /// The map lookup runs on the calling thread before dispatch, so an unknown resource is ignored
    /// without touching the dispatcher.
    /// </summary>
    void UpdateResource(RtdResourceModel resourceModel)
    {
      RtdResourceViewModel resourceVm = null;
      if (resourceMap.TryGetValue(BuildResourceKey(resourceModel.RepeaterPeerId, resourceModel.RepeaterSlot), out resourceVm))
      {
        var updateView =
          new Action(() =>
            {
              bool wasCC = resourceVm.IsControlChannel;
              resourceVm.ResourceModel = resourceModel;
              // When IsControlChannel changes, the view model is removed and added again so the
              // sorted resources view inserts it where its new state belongs; a plain property
              // change would not move it.
              if (wasCC != resourceVm.IsControlChannel)
              {
                currentResources.Remove(resourceVm);
                currentResources.Add(resourceVm);
              }
              RtdSessionViewModel sessionVM = null;
              if (resourceModel.SessionModel != null)  // has a session
              {
                if (sessionMap.TryGetValue(BuildSessionKey(resourceModel.SessionModel.SessionId), out sessionVM))
                {
                  // the session may have just started and need to be associated with the resource
                  resourceVm.SessionViewModel = sessionVM;
                }
              }
            });
        if (viewDispatcher != null)
        {
          viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
        }
      }
    }

    /// <summary>
    /// An unknown session id is first added to the map; the session is then given its model, placed
    /// in a bucket and offered to the filter. A repeated id is ignored.
    /// </summary>
    void AddSession(RtdSessionModel sessionModel)
    {
      var updateView =
        new Action(() =>
        {
          var sessionId = BuildSessionKey(sessionModel.SessionId);
          var sessionVm = new RtdSessionViewModel();
          if (!sessionMap.ContainsKey(sessionId))
          {
            sessionMap.Add(sessionId, sessionVm);
            sessionVm.SessionModel = sessionModel;
            PlaceSessionInBucket(sessionVm);
            if (filter != null)
            {
              filter.AddSessionPropertiesToFilterOptions(sessionVm);
            }
          }
        });
      if (viewDispatcher != null)
      {
        viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
      }
    }

    /// <summary>
    /// Only sessions already in the map are updated, and each update may move the session to
    /// another bucket when its BucketState has changed.
    /// </summary>
    void UpdateSession(RtdSessionModel sessionModel)
    {
      if (sessionModel != null)
      {
        RtdSessionViewModel sessionVm = null;
        if (sessionMap.TryGetValue(BuildSessionKey(sessionModel.SessionId), out sessionVm))
        {
          var updateView =
          new Action(() =>
            {
              sessionVm.SessionModel = sessionModel;
              PlaceSessionInBucket(sessionVm);
            });
          if (viewDispatcher != null)
          {
            viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
          }
        }
      }
    }

    /// <summary>
    /// Moves the map entry from the old id key to the new one. If the new key is already taken, the
    /// existing entry is kept and this view model is left with no map entry. The bucket collections
    /// are not touched.
    /// </summary>
    void UpdateSessionId(RtdSessionModel sessionModel, Tuuid oldSessionId)
    {
      if (sessionModel != null)
      {
        RtdSessionViewModel sessionVm = null;
        var oldSessionIdKey = BuildSessionKey(oldSessionId);
        var newSessionIdKey = BuildSessionKey(sessionModel.SessionId);
        var updateView =
          new Action(() =>
          {
            if (sessionMap.TryGetValue(oldSessionIdKey, out sessionVm))
            {
              sessionMap.Remove(oldSessionIdKey);
              sessionVm.SessionModel = sessionModel;
              if (!sessionMap.ContainsKey(newSessionIdKey))
              {
                sessionMap.Add(newSessionIdKey, sessionVm);
              }
            }
          });
        if (viewDispatcher != null)
        {
          viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
        }
      }
    }

    /// <summary>
    /// The session leaves the map before bucketing, so later updates for its id are ignored.
    /// Repeater start and stop sessions are not placed again and stay in whichever collection
    /// already holds them.
    /// </summary>
    void EndSession(RtdSessionModel sessionModel)
    {
      var sessionId = BuildSessionKey(sessionModel.SessionId);
      RtdSessionViewModel sessionVm = null;
      if (sessionMap.TryGetValue(sessionId, out sessionVm))
      {
        var updateView =
          new Action(() =>
          {
            sessionVm.SessionModel = sessionModel;
            sessionMap.Remove(sessionId);

            // will place it in the history bucket
            if (sessionModel.SessionType != SytaDor.Util.ComEnum.CallRequestTypeEnum.RTD_TYPE_REPEATER_START &&
                sessionModel.SessionType != SytaDor.Util.ComEnum.CallRequestTypeEnum.RTD_TYPE_REPEATER_STOP)
            {
              PlaceSessionInBucket(sessionVm);
            }
          });
        if (viewDispatcher != null)
        {
          viewDispatcher.Invoke(DispatcherPriority.DataBind, updateView);
        }
      }
    }

    /// <summary>
    /// Sessions of type RTD_TYPE_CC_TEST are never placed. Pending sessions are appended and active
    /// ones inserted at the front, in both cases only when not already present. Each move removes
    /// the session from the other two collections.
    /// </summary>
    void PlaceSessionInBucket(RtdSessionViewModel sessionVm)
    {
      if (sessionVm != null &&
          sessionVm.SessionType != SytaDor.Util.ComEnum.CallRequestTypeEnum.RTD_TYPE_CC_TEST)
      {
        switch (sessionVm.BucketState)
        {
          case BucketStateEnum.Pending:
          if (!pendingSessions.Contains(sessionVm))
          {
            pendingSessions.Add(sessionVm);
            activeSessions.Remove(sessionVm);
            historySessions.Remove(sessionVm);
          }
          break;

          case BucketStateEnum.Active:
          if (!activeSessions.Contains(sessionVm))
          {
            activeSessions.Insert(0, sessionVm);
            pendingSessions.Remove(sessionVm);
            historySessions.Remove(sessionVm);
          }
          break;

          case BucketStateEnum.History:
          // History sessions go to the front without a presence check, so the oldest sits at the
          // end.
          historySessions.Insert(0, sessionVm);
          if (historySessions.Count > maxHistorySessions)
          {
            // With the cap of 1000, inserting the 1001st history session removes the one at index
            // 1000, the oldest, and ends its tracking in the coupler.
            var lastSession = historySessions[historySessions.Count - 1];
            historySessions.Remove(lastSession);
            sessionMap.Remove(BuildSessionKey(lastSession.SessionId));
            rtdDataCoupler.EndSessionTracking(lastSession.SessionId);
          }
          pendingSessions.Remove(sessionVm);
          activeSessions.Remove(sessionVm);
          break;
        }
      }
    }
    #endregion // Helper methods
  }
}
