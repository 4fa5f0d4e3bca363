/*
 * Base view model for layout-settings dialogs in which the user picks, creates and saves a named
 * template. CreateCollections fills TemplateCollection with copies of the service's templates,
 * ordered by VisibleIndex, and selects the current one. The Ok, Cancel, add-template and
 * change-template commands act on that selection through the overridable hooks AddToCollection,
 * Save and ProcessTemplateChanged. SetRootWin must be called with the hosting window for Ok and
 * Cancel to close anything.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    public class LayoutSettingViewModel : FCViewModelBase
    {
        private readonly ILoggerContext _logger;
        private readonly ObservableCollection<TemplateInfo> _templateCollection;
        private TemplateInfo _selectedTemplate;
        private readonly ICommand _okCommand;
        private readonly ICommand _cancelCommand;
        private readonly ICommand _addTemplateCommand;
        private readonly ICommand _changeTemplateCommand;
        protected readonly IPortfolioService _service;
        protected bool _contentLoaded;
        /// <summary>
        /// Closed by Ok and Cancel. It stays null until SetRootWin is called, and until then they
        /// close nothing.
        /// </summary>
        protected Window _root;
        /// <summary>
        /// Set when a template is added or Ok succeeds; this class never resets it.
        /// </summary>
        private bool _isAdded;
        

        public LayoutSettingViewModel(ILoggerContext loggerContext, IPortfolioService service) : base(loggerContext)
        {
            _logger = loggerContext;
            _service = service;
            _okCommand = new RelayCommand(Ok);
            _cancelCommand = new RelayCommand(Cancel);
            _addTemplateCommand = new RelayCommand(AddTemplate);
            _changeTemplateCommand = new RelayCommand(HandleChangeTemplate);
            _templateCollection = new ObservableCollection<TemplateInfo>();
        }

        public ObservableCollection<TemplateInfo> TemplateCollection => _templateCollection;

        public ICommand OkCommand => _okCommand;

        public ICommand CancelCommand => _cancelCommand;

        public ICommand AddTemplateCommand => _addTemplateCommand;

        public ICommand ChangeTemplateCommand => _changeTemplateCommand;

        public TemplateInfo SelectedTemplate
        {
            get => _selectedTemplate;
            set => SetProperty(ref _selectedTemplate, value);
        }

        /// <summary>
        /// Stays false when the dialog is only cancelled and no template was added.
        /// </summary>
        public bool IsAdded => _isAdded;

        internal void SetRootWin(Window win)
        {
            _root = win;
        }

        private void AddTemplate()
        {
            // The suffix is the current count, so three templates give "新建模板3". If that name is
            // already taken, the user is warned and nothing is added.
            string newTemplateName = $"新建模板{TemplateCollection.Count}";
            if (TemplateCollection.Any(x => x.TemplateName == newTemplateName))
            {
                ZalrirenMessageBox.Show($"已经有相同的模板了", "提醒", Buttons.OK, Images.Warning);
                return;
            }
            AddToCollection(newTemplateName);
        }

        protected virtual void AddToCollection(string newTemplateName)
        {

        }
        protected void AddFromSystemDefault(string newTemplateName, ConcurrentDictionary<string, TemplateInfo> collection)
        {
            // A new template needs the system-default template; without it an error box is shown
            // and nothing is added.
            if (collection.TryGetValue(LayoutService.SystemDefault, out var value))
            {
                var newTemplate = new TemplateInfo
                {
                    TemplateName = newTemplateName,
                    VisibleIndex = collection.Count,
                    TextCollection = BuildColection(value.TextCollection)
            };
                TemplateCollection.Add(newTemplate);
                // Goes into the service's dictionary at once, so a later Cancel does not remove
                // it.
                collection.TryAdd(newTemplateName, newTemplate);
                _isAdded = true;
                return;
            }
            ZalrirenMessageBox.Show("Not Found", "错误", Buttons.OK, Images.Error);
        }

        /// <summary>
        /// Save runs first, and the template name is recorded and the window closed only when it
        /// returns true.
        /// </summary>
        private void Ok()
        {
            var selectedTemplate = SelectedTemplate;
            if (selectedTemplate == null)
                return;
            if (!Save())
            {
                return;
            }
           
            _isAdded = true;
            // Recording the name here is what makes CreateCollections select this template the
            // next time it runs with LayoutData.TemplateName.
            _service.LayoutData.TemplateName = selectedTemplate.TemplateName;
            _root?.Close();
        }

        protected virtual bool Save()
        {
            return true;
        }

        private void Cancel()
        {
            _root?.Close();
        }

        protected virtual void ProcessTemplateChanged()
        {

        }

        private void HandleChangeTemplate()
        {
            // This guard lets ProcessTemplateChanged overrides assume a selected template.
            if (SelectedTemplate == null)
                return;
            ProcessTemplateChanged();
        }

        /// <summary>
        /// Returns a new collection holding each item's Clone() result, so adding or removing items
        /// here does not touch the source list.
        /// </summary>
        protected ObservableCollection<ITextInfo> BuildColection(IEnumerable<ITextInfo> source)
        {
            var itemCollection = new ObservableCollection<ITextInfo>();
            foreach (var item in source)
            {
                itemCollection.Add(item.Clone());
            }
            return itemCollection;
        }

        protected void CreateCollections(string templateName, ConcurrentDictionary<string, TemplateInfo> collection)
        {
            TemplateInfo selected = null;
            // Sorting by VisibleIndex fixes the display order, since ConcurrentDictionary
            // enumeration has no defined order.
            foreach (var item in collection.OrderBy(o => o.Value.VisibleIndex))
            {
                var template = new TemplateInfo
                {
                    TemplateName = item.Key,
                    IsSystemDefault = item.Value.IsSystemDefault,
                    TextCollection = BuildColection(item.Value.TextCollection)
                };
                
                if (templateName == item.Key)
                {
                    selected = template;
                }
                TemplateCollection.Add(template);
            }
            // Falls back to the first template when no key matches templateName, and to null when
            // the dictionary is empty.
            SelectedTemplate = selected ?? TemplateCollection.FirstOrDefault();
        }
    }
}
