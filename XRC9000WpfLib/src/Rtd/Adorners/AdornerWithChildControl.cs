using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace XRC9000WpfLib.Rtd.Adorners
{
    /// <summary>
    /// A generic adorner class used for hosting child controls
    /// </summary>
    public class AdornerWithChildControl : Adorner, IDisposable
    {
        #region Public Properties
        public Control ChildControl { get { return ChildControlImpl; } set { ChildControlImpl = value; } }
        #endregion

        #region Protected Properties
        /// <summary>
        /// Protected property for child control
        /// </summary>
        protected Control ChildControlImpl
        {
            get { return childControl; }
            set
            {
                // The old child must be removed from the visual tree before the new one is added,
                // or it would stay parented to this adorner.
                if (childControl != null)
                    RemoveVisualChild(childControl);

                childControl = value;
                if (value != null)
                    AddVisualChild(childControl);
            }
        }

        protected override int VisualChildrenCount
        {
            // Always reports one child, even when the child is null. GetVisualChild then returns
            // null for index 0.
            get { return 1; }
        }
        #endregion
      
        #region Constructors
        public AdornerWithChildControl(UIElement element) : base(element)
        {
        }
        #endregion

        #region Protected Methods
        protected override Visual GetVisualChild(int index)
        {
            Visual ret = null;
            if (index == 0)
                ret = childControl;

            return ret;
        }

        /// <summary>
        /// Override the measure method to compute size
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            Size retVal = Size.Empty;
            // Assumes a child has been set. Measuring or arranging with no child throws.
            childControl.Measure(constraint);
            retVal = childControl.DesiredSize;
            return retVal;            
        }

        /// <summary>
        /// Override the ArrangeOverride virtual method for
        /// arranging the contents of the adorner
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var retVal = Size.Empty;
            // The child fills the whole space given to the adorner, starting at its top-left
            // corner.
            childControl.Arrange(new Rect(new Point(0,0),finalSize));
            retVal = new Size(childControl.ActualWidth,childControl.ActualHeight);
            return retVal;
        }
        #endregion

        #region Private Members
        private Control childControl;
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Implementation of IDisposable interface
        /// </summary>
        public void Dispose()
        {
            // Clearing the property detaches the child from the visual tree through the setter.
            ChildControl = null;
        }

        #endregion
    }
}
