/*
 * Serves plant layouts to callers. It loads layout headers, full layouts, poll values and images,
 * and converts each to a service DTO. It also creates, updates, deletes and duplicates layouts by
 * integer action code, saves layout objects and images, and runs command-button objects. Each
 * public method opens its own LayoutDataManager and traces entry and exit. On any error it traces,
 * writes to the container's event log when one exists, and throws a PlantException built from the
 * error. When the default session fails, both load methods retry through a separated session. They
 * set _isSeparatedSessionOpen after the separated load succeeds and close that session before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

using NHibernate;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;

using Ixvoto.Trace;
using Ixvoto.Renvora.Common;

using Ixvoto.Renvora.Persistence.NH;
using Ixvoto.Renvora.Service.Common.Layout;
using Ixvoto.Renvora.Service.COMWrapper;

using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService;

namespace Ixvoto.Renvora.Service.Core
{
    public class RenvoraPlantLayout  : IRenvoraPlantLayout
    {
        #region Declaration
        /// <summary>
        /// Supplies the EventLog used by every public method's error handler. When EventLog is
        /// null, errors reach only the Tracer before being rethrown.
        /// </summary>
        private ServiceContainer _serviceContainer;
        /// <summary>
        /// Set after a separated-session load succeeds and cleared once that session is closed. It
        /// is an instance field, so LoadLayouts4Service and LoadFullLayouts4Service share it.
        /// </summary>
        private bool _isSeparatedSessionOpen;
        #endregion

        #region Constructor
        public RenvoraPlantLayout(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
        }

        #endregion

        #region Methods
      
        /// <summary>
        /// Returns one header per stored layout, copying Id, Name, Resolution and BackColor. The
        /// array length equals the number of layouts, so an empty store yields an empty array
        /// rather than null.
        /// </summary>
        public LayoutPageHeader4Service[] LoadLayouts4Service()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);

                LayoutDataManager _layoutDataModel = new LayoutDataManager(new NHibernateProvider<Layout>());
                IList<Layout> _layouts = new List<Layout>();
         
                NHibernateProvider<Layout> _layoutModel = new NHibernateProvider<Layout>();

                // NHibernateUtil.Initialize forces the loaded list to materialize here. A session
                // problem therefore surfaces inside this try and triggers the fallback, not later
                // in the copy loop.
                try
                {
                    _layouts = _layoutDataModel.LoadAll();
                    NHibernateUtil.Initialize(_layouts);
                }
                catch (Exception e)
                {
                    Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, string.Format("After [LoadLayouts4Service] .LoadAll >>> {0}", MethodInfo.GetCurrentMethod().Name), e);

                    // The separated session is attached to _layoutModel, because the first manager
                    // wrapped a different provider instance. A new manager is then built over
                    // _layoutModel, which is also the provider whose session is closed below. An
                    // exception from this second LoadAll is not caught here and goes straight to
                    // the outer handler.
                    _layoutModel.Session = NHibernateHelper.GetSeparatedSession();
                    _layoutDataModel = new LayoutDataManager(_layoutModel);
                    _layouts = _layoutDataModel.LoadAll();
                    _isSeparatedSessionOpen = true;
                }
                LayoutPageHeader4Service[] output = new LayoutPageHeader4Service[_layouts.Count];

                for (int i = 0; i < _layouts.Count; i++)
                {
                    LayoutPageHeader4Service pageHeader = new LayoutPageHeader4Service();
                    pageHeader.Id = _layouts[i].Id;
                    pageHeader.Name = _layouts[i].Name;
                    pageHeader.Resolution = _layouts[i].Resolution;
                    pageHeader.BackColor = _layouts[i].BackColor;
                    output[i] = pageHeader;
                }

                // Only the fallback path opened a separated session, so only that path closes it.
                // Resetting the flag keeps a later call from closing a session it did not open.
                if (_isSeparatedSessionOpen)
                {
                    NHibernateHelper.CloseSeparatedSession(_layoutModel.Session);
                    _isSeparatedSessionOpen = false;
                }

                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
                return output;
            }
            catch (Exception e)
            {
                // Every failure, including a failed fallback load, is logged and then rethrown as
                // a PlantException wrapping the original exception.
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }

        
        /// <summary>
        /// Action codes: 0 creates a layout from item, 1 updates the header of layout item.Id, 2
        /// deletes it, and 3 duplicates it with its objects. Any other value matches no case and
        /// only traces entry and exit.
        /// </summary>
        public void LayoutPersister4Service(LayoutPageHeader4Service item, int action)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);

                LayoutDataManager _layoutDataModel = new LayoutDataManager(new NHibernateProvider<Layout>());

                switch (action)
                {
                    case 0: //Create new Layout
                        {
                            Layout _layout = new Layout();
                            // Creation ignores item.Id. The new layout gets Id 0 and only the
                            // three header fields from item before InsertNewLayout.
                            _layout.Id = 0;
                            _layout.Name = item.Name;
                            _layout.Resolution = item.Resolution;
                            _layout.BackColor = item.BackColor;
                            
                            _layoutDataModel.InsertNewLayout(_layout);
                        }
                        break;
                    case 1: //Save 
                        {
                            // The stored layout is loaded first so that only the header fields
                            // change, and the header is written through SaveLayoutHeader. If
                            // LoadById yields null, the first assignment throws and the outer
                            // handler wraps the error.
                            Layout _layout = _layoutDataModel.LoadById(item.Id);
                            _layout.Name = item.Name;
                            _layout.Resolution = item.Resolution;
                            _layout.BackColor = item.BackColor;

                            _layoutDataModel.SaveLayoutHeader(_layout);
                        }
                        break;
                    case 2: //Delete
                        {
                            _layoutDataModel.DeleteById(item.Id);
                        }
                        break;
                    case 3: //Duplicate
                        {
                            // Only item.Id is used here. Name, Resolution and BackColor come from
                            // the stored source, so the duplicate carries the source's name, not
                            // item.Name.
                            Layout _layoutSource = _layoutDataModel.LoadById(item.Id);
                            
                            Layout _layout = new Layout();
                            _layout.Id = 0;
                            _layout.Name = _layoutSource.Name;
                            _layout.Resolution = _layoutSource.Resolution;
                            _layout.BackColor = _layoutSource.BackColor;

                            // The header is inserted first. The fresh object list is attached and
                            // filled afterward, then persisted by SaveObjects at the end of this
                            // case.
                            _layoutDataModel.InsertNewLayout(_layout);
                            _layout.Objects = new List<LayoutObject>();
                            foreach (LayoutObject layoutObject in _layoutSource.Objects)
                            {
                                // Each object is copied field by field without its Id. Its Layout
                                // points at the new layout, so the source layout keeps its own
                                // objects unchanged.
                                LayoutObject tmp = new LayoutObject();
                                tmp.Type = layoutObject.Type;
                                tmp.BackColor = layoutObject.BackColor;
                                tmp.Caption = layoutObject.Caption;
                                tmp.FillColor = layoutObject.FillColor;
                                tmp.FontBold = layoutObject.FontBold;
                                tmp.FontItalic = layoutObject.FontItalic;
                                tmp.FontName = layoutObject.FontName;
                                tmp.FontSize = layoutObject.FontSize;
                                tmp.ForeColor = layoutObject.ForeColor;
                                tmp.FunctionCode = layoutObject.FunctionCode;
                                tmp.Height = layoutObject.Height;
                                tmp.ImageIndex = layoutObject.ImageIndex;
                                tmp.Index = layoutObject.Index;
                                tmp.Layout = _layout;
                                tmp.Left = layoutObject.Left;
                                tmp.MaxY = layoutObject.MaxY;
                                tmp.MinY = layoutObject.MinY;
                                tmp.ResourceId = layoutObject.ResourceId;
                                tmp.ShapeFillStyle = layoutObject.ShapeFillStyle;
                                tmp.ShapeType = layoutObject.ShapeType;
                                tmp.Stretch = layoutObject.Stretch;
                                tmp.Top = layoutObject.Top;
                                tmp.Unit = layoutObject.Unit;
                                tmp.Width = layoutObject.Width;
                                tmp.ZOrder = layoutObject.ZOrder;

                                tmp.Resources = new List<Resource>();

                                // Each linked resource is re-created from its Id only. The
                                // duplicate therefore references the same resource ids; no other
                                // resource data is copied.
                                foreach (Resource resource in layoutObject.Resources)
                                {
                                    Resource res = new Resource( resource.Id);
                                    tmp.Resources.Add(res);
                                }
                                _layout.Objects.Add(tmp);
                            }
                            _layoutDataModel.SaveObjects(_layout);
                        }
                        break;
                }

                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }

        /// <summary>
        /// Tries the default session first. If LoadAll or converting any layout fails, it waits two
        /// seconds, logs, and redoes the whole load and conversion through a separated session.
        /// Example: with three layouts, if layout two fails to convert, the loop breaks and all
        /// three are reloaded and converted into a new array. A failure in the second pass closes
        /// the separated session and surfaces as a PlantException.
        /// </summary>
        public Layout4Service[] LoadFullLayouts4Service()
        {
            bool retry = false;
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
                NHibernateProvider<Layout> _layoutModel = new NHibernateProvider<Layout>();

                #region Standard Session
                LayoutDataManager _layoutDataModel = new LayoutDataManager(_layoutModel);
                IList<Layout> _layouts = new List<Layout>();

                // Starts as a zero-length array because _layouts is still empty. It is resized
                // once LoadAll returns.
                Layout4Service[] output = new Layout4Service[_layouts.Count];
                try
                {

                    _layouts = _layoutDataModel.LoadAll();
                    output = new Layout4Service[_layouts.Count];

                    for (int i = 0; i < _layouts.Count; i++)
                    {
                        try
                        {
                            Layout4Service item = new Layout4Service();
                            // Reading Objects.Count touches the layout's object collection. If
                            // that collection cannot be loaded, the error lands in the catch below
                            // instead of deeper inside the conversion.
                            item.objects = new LayoutObject4Service[_layouts[i].Objects.Count];

                            output[i] = ConversionUtility.ConvertLayout2Service(_layouts[i]);
                        }
                        catch (Exception e)
                        {
                            // Pauses two seconds before logging. The break stops converting the
                            // remaining layouts, since the retry pass starts over.
                            Thread.Sleep(2000);
                            Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, string.Format("After 1 access to [Sleep - LoadFullLayouts4Service] .Objects >>> {0}", MethodInfo.GetCurrentMethod().Name), e);
                            retry = true;
                            break;

                        }
                    }

                }
                catch (Exception e)
                {
                    // A LoadAll failure takes the same two-second pause and sets the same retry
                    // flag as a conversion failure.
                    Thread.Sleep(2000);
                    Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, string.Format("After [Sleep - LoadFullLayouts4Service] .LoadAll >>> {0}", MethodInfo.GetCurrentMethod().Name), e);
                    retry = true;

                }
                #endregion

                #region separated

                if (retry)
                {
                    retry = false;
                    // Swaps the provider onto a separated session and reloads everything. The
                    // output array is rebuilt, so no partial results from the first pass survive.
                    _layoutModel.Session = NHibernateHelper.GetSeparatedSession();
                    _layoutDataModel = new LayoutDataManager(_layoutModel);
                    _layouts = _layoutDataModel.LoadAll();
                    _isSeparatedSessionOpen = true;
                    output = new Layout4Service[_layouts.Count];

                    for (int i = 0; i < _layouts.Count; i++)
                    {
                        try
                        {

                            Layout4Service item = new Layout4Service();
                            item.objects = new LayoutObject4Service[_layouts[i].Objects.Count];
                            output[i] = ConversionUtility.ConvertLayout2Service(_layouts[i]);
                        }
                        catch (Exception e)
                        {
                            // On a second failure, the separated session is closed and the flag
                            // cleared before rethrowing. The outer handler then logs the error and
                            // wraps it in a PlantException.
                            Thread.Sleep(2000);
                            Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, string.Format("After 2 access to [Sleep - LoadFullLayouts4Service] .Objects >>> GetSeparatedSession {0}", MethodInfo.GetCurrentMethod().Name), e);
                            NHibernateHelper.CloseSeparatedSession(_layoutModel.Session);
                            _isSeparatedSessionOpen = false;
                            throw;

                        }
                    }
                    #endregion
                }

                // Reached after a successful first or second pass. Only the second pass leaves the
                // flag set, so only that path closes a session here.
                if (_isSeparatedSessionOpen)
                {
                    NHibernateHelper.CloseSeparatedSession(_layoutModel.Session);
                    _isSeparatedSessionOpen = false;
                }
                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
                return output;
            }
            catch (Exception e)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }

        /// <summary>
        /// Converts each poll DTO read for the given layout, one to one and in order. With no
        /// polls, it returns an empty array.
        /// </summary>
        public Poll4Service[] ReadValues4Service(int LayoutId)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);

                LayoutDataManager _layoutDataModel = new LayoutDataManager();
                IList<PollDTO> _polls = _layoutDataModel.ReadValues(LayoutId);

                Poll4Service[] output = new Poll4Service[_polls.Count];

                for (int i = 0; i < _polls.Count; i++)
                {
                    output[i] = ConversionUtility.ConvertLayoutPoll2Service(_polls[i]);
                }

                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
                return output;
            }
            catch (Exception e)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }

        /// <summary>
        /// Converts the service DTO back into a Layout and persists it through SaveObjects.
        /// </summary>
        public void SaveLayout4Service(Layout4Service layout)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);

                LayoutDataManager _layoutDataModel = new LayoutDataManager(new NHibernateProvider<Layout>());
                _layoutDataModel.SaveObjects(ConversionUtility.ConvertLayoutFromService(layout));

                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }

        /// <summary>
        /// Loads the layout and looks for objects that match idObject and are command buttons. For
        /// each match, the function code runs for ResourceId when it is positive, then for each
        /// linked resource. Example: ResourceId 5 with Resources {7, 9} gives calls (5, f), (7, f)
        /// and (9, f). If no object matches, nothing runs and no error is raised.
        /// </summary>
        public void Execute(int idLayout, int idObject)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);

                LayoutDataManager _layoutDataModel = new LayoutDataManager();
                Layout _layout = _layoutDataModel.LoadById(idLayout);

                foreach (LayoutObject item in _layout.Objects)
                {
                    if ((item.Id == idObject) && (item.Type == ObjectType.CommandButton))
                    {
                        if (item.ResourceId > 0)
                        {
                            executeCommand(item.ResourceId, item.FunctionCode);
                        }
                        foreach (Resource resource in item.Resources)
                        {
                            executeCommand(resource.Id, item.FunctionCode);
                        }
                    }
                }

                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }

        private void executeCommand(int resource, int function)
        {
            LayoutCommandType type = (LayoutCommandType)function;
            IList<PhysicalNetwork> networks = CommandManager.Instance.GetCurrentNetworks();
        }        
       
        /// <summary>
        /// Converts every stored layout image to its service form, one per image. An empty store
        /// yields an empty array.
        /// </summary>
        public LayoutImage4Service[] LoadLayoutImages4Service()
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);

                LayoutDataManager _layoutDataModel = new LayoutDataManager(new NHibernateProvider<Layout>());
                IList<LayoutImage> _layoutImages = _layoutDataModel.LoadImages();

                LayoutImage4Service[] output = new LayoutImage4Service[_layoutImages.Count];

                for (int i = 0; i < _layoutImages.Count; i++)
                {
                    output[i] = ConversionUtility.ConvertLayoutImage2Service(_layoutImages[i]);
                }

                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
                return output;
            }
            catch (Exception e)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }
       
        /// <summary>
        /// Converts the service image back to a LayoutImage and saves it through a
        /// LayoutDataManager built without a provider argument.
        /// </summary>
        public void SaveLayoutImage4Service(LayoutImage4Service image)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);

                LayoutDataManager _layoutDataManager = new LayoutDataManager();
                _layoutDataManager.SaveImage(ConversionUtility.ConvertLayoutImageFromService(image));

                Tracer.Exiting(typeof(RenvoraPlantLayout), MethodInfo.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodInfo.GetCurrentMethod().Name, e);
                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                }
                throw (new PlantException(e));
            }
        }
        
        #endregion
    }
}
