/*
 * Holds a named list of spec items behind a filtered WPF collection view, with optional length,
 * size and material filters and the distinct values available for each. Selection can come from a
 * main item or an additional item, and each of these copies itself into SelectedSpecItem, so
 * whichever was set last is what SelectedSpecItem shows. Changing a filter refreshes the view and
 * clears the additional selection, and through it SelectedSpecItem. Assigning Items rebuilds the
 * view and re-announces the option lists and the brn column visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Lotki.src.Models
{
    [Serializable]
    public class MontazGroup : INotifyPropertyChanged
    {
        private List<SpecItem> _items;
        /// <summary>
        /// The view is not serialized; the filter setters reach it through ?. so that a null view
        /// is skipped.
        /// </summary>
        [NonSerialized]
        private System.ComponentModel.ICollectionView _filteredItems;
        private double? _lengthFilter;
        private double? _sizeFilter;
        private string _materialFilter;
        private SpecItem _selectedSpecItem;
        public string Name { get; set; }
        public List<SpecItem> Items

        {
            get => _items;
            set
            {
                // A null list becomes empty, which keeps Items.Any in BrnColumnVisibility from
                // receiving null. BrnColumnVisibility is announced only here, so adding items to
                // the existing list does not update it.
                _items = value ?? new List<SpecItem>();
                InitializeView();
                OnChanged(nameof(Items));
                OnChanged(nameof(LengthOptions));
                OnChanged(nameof(SizeOptions));
                OnChanged(nameof(MaterialOptions));
                OnChanged(nameof(BrnColumnVisibility));
            }
        }

        public ICollectionView FilteredItems
        {
            get => _filteredItems;
            private set { _filteredItems = value; OnChanged(nameof(FilteredItems)); }
        }

        public double? LengthFilter
        {
            get => _lengthFilter;
            set
            {
                if (_lengthFilter != value)
                {
                    _lengthFilter = value;
                    OnChanged(nameof(LengthFilter));
                    FilteredItems?.Refresh();
                    // Clearing the additional selection also sets SelectedSpecItem to null, while
                    // SelectedMainSpecItem keeps its value.
                    SelectedSpecDopItem = null;
                }
            }
        }

        public double? SizeFilter
        {
            get => _sizeFilter;
            set
            {
                if (_sizeFilter != value)
                {
                    _sizeFilter = value;
                    OnChanged(nameof(SizeFilter));
                    FilteredItems?.Refresh();
                    SelectedSpecDopItem = null;
                }
            }
        }

        public string MaterialFilter
        {
            get => _materialFilter;
            set
            {
                if (_materialFilter != value)
                {
                    _materialFilter = value;
                    OnChanged(nameof(MaterialFilter));
                    FilteredItems?.Refresh();
                    SelectedSpecDopItem = null;
                }
            }
        }

        public SpecItem SelectedSpecItem
        {
            get { return _selectedSpecItem; }
            set
            {
                if (_selectedSpecItem != value)
                {
                    _selectedSpecItem = value;
                    OnChanged(nameof(SelectedSpecItem));
                }
            }
        }

        private SpecItem _selectedMainSpecItem;
        public SpecItem SelectedMainSpecItem
        {
            get => _selectedMainSpecItem;
            // There is no equality check, so every assignment raises SelectedMainSpecItem. The
            // nested SelectedSpecItem setter notifies only when the value differs.
            set { _selectedMainSpecItem = value; SelectedSpecItem = _selectedMainSpecItem; OnChanged(nameof(SelectedMainSpecItem)); }
        }
        private SpecItem _selectedSpecDopItem;
        public SpecItem SelectedSpecDopItem
        {
            get => _selectedSpecDopItem;
            set { _selectedSpecDopItem = value; SelectedSpecItem = _selectedSpecDopItem; OnChanged(nameof(SelectedSpecDopItem)); }
        }

        public IEnumerable<double?> LengthOptions
            => Items?.Select(i => i.dlinna).Distinct().OrderBy(x => x) ?? Enumerable.Empty<double?>();

        public IEnumerable<double?> SizeOptions
            => Items?.Select(i => i.razmer).Distinct().OrderBy(x => x) ?? Enumerable.Empty<double?>();

        public IEnumerable<string> MaterialOptions
            => Items?.Select(i => i.Material).Distinct().OrderBy(x => x) ?? Enumerable.Empty<string>();

        public Visibility BrnColumnVisibility
        {
            get
            {
                // Gives Visible when at least one item has a brn value, and Collapsed for an empty
                // list or when every brn is null; for example, brn values null and 5 give Visible.
                bool hasSpecificBrn = Items.Any(x => x.brn.HasValue);
                return hasSpecificBrn ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public MontazGroup()
        {
            Items = new List<SpecItem>();
        }

        private void InitializeView()
        {
            // The default view is shared by every binding that uses the default view of the same
            // list instance, so this filter applies there too.
            FilteredItems = CollectionViewSource.GetDefaultView(Items);
            FilteredItems.Filter = FilterFunc;
            FilteredItems.Refresh();
        }

        private bool FilterFunc(object obj)
        {
            if (!(obj is SpecItem item)) return false;

            // An unset filter matches everything. A set filter rejects items whose value differs
            // or is null; for example, SizeFilter 8 keeps razmer 8 and drops 10 and null.
            if (LengthFilter.HasValue && item.dlinna != LengthFilter)
                return false;

            if (SizeFilter.HasValue && item.razmer != SizeFilter)
                return false;

            // A null or empty material filter matches all items; otherwise the comparison is
            // ordinal and case-sensitive.
            if (!string.IsNullOrEmpty(MaterialFilter) && item.Material != MaterialFilter)
                return false;

            return true;
        }


        /// <summary>
        /// The attribute targets the event's backing field, so subscribers are not serialized with
        /// the group.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnChanged([System.Runtime.CompilerServices.CallerMemberName] string name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

    }

}
