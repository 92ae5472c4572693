/*
 * Diagram item for a chart series that extends both its property-grid entries and its child
 * chart-element tree. GetEditableProperties appends the series-view property and injects
 * visibility and the chart's palettes. Property editors get a minimal descriptor context whose
 * Instance is the wrapped series. CreateElements exposes the series label and view as child chart
 * elements through a SeriesBaseController, so replacing either child writes back through that
 * controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Reports.UserDesigner.Native;
using DevExpress.XtraCharts;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram
{
    public class ChartSeriesBaseDiagramItem : XRChartElementDiagramContainer
    {
        #region Editable Properties
        protected override IEnumerable<PropertyDescriptor> GetEditableProperties()
        {
            return base.GetEditableProperties().Concat(XRDiagramItemProperties.SeriesViewProperty.Yield())
                .InjectProperty(XRDiagramItemProperties.SeriesVisibleProperty)
                .InjectProperty(this, x => x.Palettes);
        }

        /// <summary>
        /// These attributes hide the property from browsers and the grid, yet GetEditableProperties
        /// injects it explicitly, and UseCollectionEditor marks it for a collection editor. It
        /// returns the chart's palette collection, not one owned by the series.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), UseCollectionEditor]
        public DevExpress.Xpf.Reports.UserDesigner.Native.PaletteCollection Palettes
        {
            get { return Chart.Palettes; }
        }
        #endregion
        public new SeriesBase XRObject { get { return (SeriesBase)base.XRObject; } }

        /// <summary>
        /// Supplies the context handed to editors of the wrapped component's properties. It points
        /// at the series itself, not at this diagram item.
        /// </summary>
        protected override ITypeDescriptorContext GetEditablePropertiesRealComponentContext()
        {
            return new RootDescriptorContext(XRObject);
        }
        internal override IList<ChartElement> CreateElements()
        {
            var seriesController = new SeriesBaseController(XRObject);
            // Joins two single-item lists, label first and then view, into one list of chart
            // elements.
            return ListAdapter<ChartElement>.FromTwoLists(
                ListAdapter<SeriesLabelBase>.FromObject(() => seriesController.Label, x => seriesController.Label = x),
                ListAdapter<SeriesViewBase>.FromObject(() => seriesController.View, x => seriesController.View = x));
        }

        /// <summary>
        /// Minimal context that only reports the instance and itself as the container. Components,
        /// both Add overloads, Remove and Dispose throw NotSupportedException. GetService and
        /// PropertyDescriptor return null, and OnComponentChanging returns false.
        /// </summary>
        private sealed class RootDescriptorContext : ITypeDescriptorContext, IContainer
        {
            private readonly object instance;
            public RootDescriptorContext(object instance) {
                this.instance = instance;
            }
            #region ITypeDescriptorContext Members
            ComponentCollection IContainer.Components
            {
                get { throw new NotSupportedException(); }
            }

            IContainer ITypeDescriptorContext.Container
            {
                get { return this; }
            }

            object ITypeDescriptorContext.Instance
            {
                get { return instance; }
            }

            PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
            {
                get { return null; }
            }
            void IContainer.Add(IComponent component)
            {
                throw new NotSupportedException();
            }

            void IContainer.Add(IComponent component, string name)
            {
                throw new NotSupportedException();
            }

            void IDisposable.Dispose()
            {
                throw new NotSupportedException();
            }

            object IServiceProvider.GetService(Type serviceType)
            {
                return null;
            }
            void ITypeDescriptorContext.OnComponentChanged()
            {
            }

            bool ITypeDescriptorContext.OnComponentChanging()
            {
                return false;
            }

            void IContainer.Remove(IComponent component)
            {
                throw new NotSupportedException();
            }
            #endregion
        }
    }
}
