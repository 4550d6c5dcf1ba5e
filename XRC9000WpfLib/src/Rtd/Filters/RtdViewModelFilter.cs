/*
 * Keeps the user's current filter choice for session type, source id, target id and resource, the
 * lists of values offered for each choice, and the predicate that applies the choice to session
 * collection views. Each offer list starts with the default wrapper read in the constructor. It
 * then grows through the Add…ToFilterOptions methods, which skip values already recorded in a
 * parallel lookup list. SetSessionOcFilter hooks SessionFilter into the default view of a session
 * collection. CleanUp resets the choices, drops the views and empties every list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using SytaDor.Util;
using XRC9000WpfLib.Rtd.ViewModels;
using XRC9000WpfLib.Util.ObservableCollectionHelpers;

namespace XRC9000WpfLib.Rtd.Filters
{
  public class RtdViewModelFilter : DependencyObject
  {
    /// <summary>
    /// Default wrapper instances captured by the constructor; each is both the first entry of its
    /// offer list and the value ResetAllFilters restores.
    /// </summary>
    private RtdNullableSessionTypeWrapper EmptySessionTypeFilter;
    private RtdNullableWrapper<int> EmptySourceIdFilter;
    private RtdNullableWrapper<int> EmptyTargetIdFilter;
    private RtdNullResourcePropertyPairWrapper EmptyResourceFilter;
    /// <summary>
    /// Each observable offer list is paired with a plain lookup list of the raw values already
    /// offered, and duplicate checks run against the raw values rather than the wrappers.
    /// </summary>
    private ObservableCollection<RtdNullableSessionTypeWrapper> availableSessionTypes = new SortableObservableCollection<RtdNullableSessionTypeWrapper>();
    private List<SytaDor.Util.ComEnum.CallRequestTypeEnum> availableSessionTypesLookup = new List<SytaDor.Util.ComEnum.CallRequestTypeEnum>();
    private ObservableCollection<RtdNullableWrapper<int>> availableSourceIds = new SortableObservableCollection<RtdNullableWrapper<int>>();
    private List<int> availableSourceIdsLookup = new List<int>();
    private ObservableCollection<RtdNullableWrapper<int>> availableTargetIds = new ObservableCollection<RtdNullableWrapper<int>>();
    private List<int> availableTargetIdsLookup = new List<int>();
    private ObservableCollection<RtdNullResourcePropertyPairWrapper> availableResources = new ObservableCollection<RtdNullResourcePropertyPairWrapper>();
    private List<RtdResourcePropertyPair> availableResourcesLookup = new List<RtdResourcePropertyPair>();


    /// <summary>
    /// Views over the offer lists for binding; the constructor sets them with
    /// RtdNullWrapperComparer as their sort, and CleanUp sets them to null.
    /// </summary>
    public ListCollectionView AvailableSessionTypesView { get; set; }
    public ListCollectionView AvailableSourceIdsView { get; set; }
    public ListCollectionView AvailableTargetIdsView { get; set; }
    public ListCollectionView AvailableResourcesView { get; set; }

    #region Filtered Properties
    /// <summary>
    /// Registered without a change callback, so assigning a filter does not by itself re-run
    /// SessionFilter on the session views. The metadata default is one object shared by every
    /// instance of this class, and the constructor stores that same object as the empty choice.
    /// </summary>
    public static readonly DependencyProperty SessionTypeFilterProperty =
        DependencyProperty.Register("SessionTypeFilter",
                                    typeof(RtdNullableSessionTypeWrapper),
                                    typeof(RtdViewModelFilter),
                                    new UIPropertyMetadata(new RtdNullableSessionTypeWrapper()));
    public RtdNullableSessionTypeWrapper SessionTypeFilter
    {
      get
      {
        return (RtdNullableSessionTypeWrapper)GetValue(SessionTypeFilterProperty);
      }
      set
      {
        SetValue(SessionTypeFilterProperty, value);
      }
    }

    public static readonly DependencyProperty SourceIdFilterProperty =
        DependencyProperty.Register("SourceIdFilter",
                                    typeof(RtdNullableWrapper<int>),
                                    typeof(RtdViewModelFilter),
                                    new UIPropertyMetadata(new RtdNullableWrapper<int>()));
    public RtdNullableWrapper<int> SourceIdFilter
    {
      get
      {
        return (RtdNullableWrapper<int>)GetValue(SourceIdFilterProperty);
      }
      set
      {
        SetValue(SourceIdFilterProperty, value);
      }
    }

    public static readonly DependencyProperty TargetIdFilterProperty =
        DependencyProperty.Register("TargetIdFilter",
                                    typeof(RtdNullableWrapper<int>),
                                    typeof(RtdViewModelFilter),
                                    new UIPropertyMetadata(new RtdNullableWrapper<int>()));
    public RtdNullableWrapper<int> TargetIdFilter
    {
      get
      {
        return (RtdNullableWrapper<int>)GetValue(TargetIdFilterProperty);
      }
      set
      {
        SetValue(TargetIdFilterProperty, value);
      }
    }

    /// <summary>
    /// The default resource choice wraps a null pair; SessionFilter reads ResourcePropPair only
    /// when the wrapper reports IsNull as false.
    /// </summary>
    public static readonly DependencyProperty ResourceFilterProperty =
        DependencyProperty.Register("ResourceFilter",
                                    typeof(RtdNullResourcePropertyPairWrapper),
                                    typeof(RtdViewModelFilter),
                                    new UIPropertyMetadata(new RtdNullResourcePropertyPairWrapper(null)));
    public RtdNullResourcePropertyPairWrapper ResourceFilter
    {
      get
      {
        return (RtdNullResourcePropertyPairWrapper)GetValue(ResourceFilterProperty);
      }
      set
      {
        SetValue(ResourceFilterProperty, value);
      }
    }
    #endregion

    /// <summary>
    /// Reading the properties before anything is assigned yields the metadata defaults, which
    /// become the empty choices. The default view of an ObservableCollection is a
    /// ListCollectionView, so the casts succeed, and CustomSort orders each offer list through the
    /// comparer rather than by insertion order.
    /// </summary>
    public RtdViewModelFilter()
    {
      EmptySessionTypeFilter = SessionTypeFilter;
      EmptySourceIdFilter    = SourceIdFilter;
      EmptyTargetIdFilter    = TargetIdFilter;
      EmptyResourceFilter    = ResourceFilter;

      availableSessionTypes.Add(EmptySessionTypeFilter);
      availableSourceIds.Add(EmptySourceIdFilter);
      availableTargetIds.Add(EmptyTargetIdFilter);
      availableResources.Add(EmptyResourceFilter);

      AvailableSessionTypesView = CollectionViewSource.GetDefaultView(availableSessionTypes) as ListCollectionView;
      AvailableSessionTypesView.CustomSort = new RtdNullWrapperComparer();
      AvailableSourceIdsView    = CollectionViewSource.GetDefaultView(availableSourceIds) as ListCollectionView;
      AvailableSourceIdsView.CustomSort = new RtdNullWrapperComparer();
      AvailableTargetIdsView    = CollectionViewSource.GetDefaultView(availableTargetIds) as ListCollectionView;
      AvailableTargetIdsView.CustomSort = new RtdNullWrapperComparer();
      AvailableResourcesView    = CollectionViewSource.GetDefaultView(availableResources) as ListCollectionView;
      AvailableResourcesView.CustomSort = new RtdNullWrapperComparer();
    }

    /// <summary>
    /// Assigns the same default instances the offer lists started with, so the current choice again
    /// equals the first entry of each list.
    /// </summary>
    public void ResetAllFilters()
    {
      SessionTypeFilter = EmptySessionTypeFilter;
      SourceIdFilter    = EmptySourceIdFilter;
      TargetIdFilter    = EmptyTargetIdFilter;
      ResourceFilter    = EmptyResourceFilter;
    }

    /// <summary>
    /// Resets and then nulls every choice, detaches the comparers, drops the views and empties all
    /// eight lists. It reads the views without null checks, so it expects them still set; the
    /// owning view model discards the filter right after calling it.
    /// </summary>
    public void CleanUp()
    {

      ResetAllFilters();
      ResourceFilter    = null;
      SessionTypeFilter = null;
      SourceIdFilter    = null;
      TargetIdFilter    = null;

      AvailableSessionTypesView.CustomSort = null;
      AvailableSourceIdsView.CustomSort = null;
      AvailableTargetIdsView.CustomSort = null;
      AvailableResourcesView.CustomSort = null;

      AvailableSessionTypesView = null;
      AvailableSourceIdsView    = null;
      AvailableTargetIdsView    = null;
      AvailableResourcesView    = null;

      availableSessionTypes.Clear();
      availableSessionTypesLookup.Clear();
      availableSourceIds.Clear();
      availableSourceIdsLookup.Clear();
      availableTargetIds.Clear();
      availableTargetIdsLookup.Clear();
      availableResources.Clear();
      availableResourcesLookup.Clear();
    }

    /// <summary>
    /// Offers the resource's peer id and slot as one pair. A pair already in the lookup list is
    /// skipped, so several resources on the same peer and slot give a single entry. A null view
    /// model is ignored.
    /// </summary>
    public void AddResourcePropertiesToFilterOptions(RtdResourceViewModel resourceVm)
    {
      if (resourceVm != null)
      {
        var resourcePropPair = new RtdResourcePropertyPair(resourceVm.RepeaterPeerId, resourceVm.RepeaterSlot);
        var wrapped = new RtdNullResourcePropertyPairWrapper(resourcePropPair);
        if (!availableResourcesLookup.Contains(resourcePropPair))
        {
          availableResources.Add(wrapped);
          availableResourcesLookup.Add(resourcePropPair);
        }
      }
    }

    /// <summary>
    /// Each of the three fields is checked on its own. For example, a session whose type is already
    /// offered but whose source id 5 is new adds only a source entry for 5.
    /// </summary>
    public void AddSessionPropertiesToFilterOptions(RtdSessionViewModel sessionVm)
    {
      if (sessionVm != null)
      {
        if (!availableSessionTypesLookup.Contains(sessionVm.SessionType))
        {
          availableSessionTypesLookup.Add(sessionVm.SessionType);
          availableSessionTypes.Add(new RtdNullableSessionTypeWrapper(sessionVm.SessionType));
        }
        if (!availableSourceIdsLookup.Contains(sessionVm.SourceId))
        {
          availableSourceIdsLookup.Add(sessionVm.SourceId);
          availableSourceIds.Add(new RtdNullableWrapper<int>(sessionVm.SourceId));
        }
        if (!availableTargetIdsLookup.Contains(sessionVm.TargetId))
        {
          availableTargetIdsLookup.Add(sessionVm.TargetId);
          availableTargetIds.Add(new RtdNullableWrapper<int>(sessionVm.TargetId));
        }
      }
    }

    /// <summary>
    /// Applies only when the collection's default view is a ListCollectionView. Because that view
    /// is shared, every binding to the collection is filtered.
    /// </summary>
    public void SetSessionOcFilter(ObservableCollection<RtdSessionViewModel> sessionOc)
    {
      if (CollectionViewSource.GetDefaultView(sessionOc) is ListCollectionView lcv)
      {
        lcv.Filter = SessionFilter;
      }
    }

    public void RemoveSessionOcFilter(ObservableCollection<RtdSessionViewModel> sessionOc)
    {
      if (CollectionViewSource.GetDefaultView(sessionOc) is ListCollectionView lcv)
      {
        lcv.Filter = null;
      }
    }


    /// <summary>
    /// Returns true when no choice is active (every wrapper is null or IsNull) or the item is not a
    /// session view model; otherwise the item must match every active choice. Example: with source
    /// 5 and target 7 chosen, a session from 5 to 8 passes the source test, fails the target test
    /// and is hidden.
    /// </summary>
    private bool SessionFilter(object item)
    {
      bool itemPassesFilter = true;

      if ((SessionTypeFilter != null && !SessionTypeFilter.IsNull) ||
          (SourceIdFilter != null && !SourceIdFilter.IsNull) ||
          (TargetIdFilter != null && !TargetIdFilter.IsNull) ||
          (ResourceFilter != null && !ResourceFilter.IsNull)
         )
      {
        var sessionVm = item as RtdSessionViewModel;
        if (sessionVm != null)  // do the filtering
        { 
          if (SessionTypeFilter != null && !SessionTypeFilter.IsNull)
          {
            itemPassesFilter &= (sessionVm.SessionType == SessionTypeFilter.WrappedNullable.Value);
          }
          if (SourceIdFilter != null && !SourceIdFilter.IsNull)
          {
            itemPassesFilter &= (sessionVm.SourceId == SourceIdFilter.WrappedNullable.Value);
          }
          if (TargetIdFilter != null && !TargetIdFilter.IsNull)
          {
            itemPassesFilter &= (sessionVm.TargetId == TargetIdFilter.WrappedNullable.Value);
          }
          if (ResourceFilter != null && !ResourceFilter.IsNull)
          {
            // The resource choice matches only when both the repeater peer id and the slot are
            // equal.
            itemPassesFilter &= (sessionVm.RepeaterPeerId == ResourceFilter.ResourcePropPair.RepeaterPeerId &&
                                 sessionVm.RepeaterSlot   == ResourceFilter.ResourcePropPair.RepeaterSlot);
          }
        }
      }

      return itemPassesFilter;
    }
  }
}
