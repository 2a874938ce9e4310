using System;
using System.Windows.Forms;

namespace Dratalin.HMI
{
    /// <summary>
    /// Summary description for ViComponent.
    /// </summary>
    public class ViComponent
    {
        #region Member Class Variables
        private Control  m_controlRef;
	
        #endregion

        #region Constructors

        public ViComponent()
        {
        }
		
        #endregion

        #region Properties

        public Control ControlRef
        {
            get { return m_controlRef; }
            set 
            { 
                m_controlRef = value; }
        }

        #endregion

        #region Methods

        public void NotifyControl()
        {
            // Check to see if the control reference has been set
            if(m_controlRef != null)
            {
                // Call the approiate function within the reference control to indicate that
                // the property values have changed
                Type controlType = m_controlRef.GetType();
                System.Reflection.MethodInfo mi = controlType.GetMethod("SubComponentChanged");
                if(mi != null)
                {
                    object[] parameters = new Object[1];
                    parameters[0] = this.GetType();
                    mi.Invoke(m_controlRef, parameters);
                }
            }
        }

        #endregion
    }
}
