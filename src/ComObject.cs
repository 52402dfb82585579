using System;

namespace ListItemEditor
{
    internal class Ole32Methods
    {
        /// <summary>
        /// Creates an uninitialized COM component given the class identifier
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ole32.Dll")]
        public static extern uint CoCreateInstance(
            ref Guid guid,
            [System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.IUnknown)]
				object inner, uint context, ref Guid uuid,
            [System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.IUnknown)]
				out object pointer);
    }

    /// <summary>
    /// This class attribute defines the clsid used in the construction of ComObject
    /// </summary>
    [Serializable, AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ClsidAttribute : Attribute
    {
        private string m_sClsid = null;

        /// <summary>
        /// user-defined constructor
        /// </summary>
        /// <param name="sClsid">
        /// is of the form:
        /// xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx
        /// </param>
        public ClsidAttribute(string sClsid)
        {
            m_sClsid = sClsid;
        }

        public string Clsid
        {
            get
            {
                return m_sClsid;
            }
        }
    }

    /// <summary>
    /// Generic COM Client for native COM components.
    /// Supports both in-process and out-of-process servers.
    /// </summary>
    public class ComObject : IDisposable
    {
        private const uint CLSCTX_INPROC_SERVER = 1;
        private const uint CLSCTX_LOCAL_SERVER = 4;
        /// <summary>
        /// IUnknown is requested because every COM object supports it, so creation does not depend
        /// on any other interface.
        /// </summary>
        private static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        private object m_object = null;
        /// <summary>
        /// Starts as a failure code, so Loaded stays false if construction throws before
        /// CoCreateInstance runs.
        /// </summary>
        private uint m_hResult = 0xffffffff;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="inProc">
        /// Flag to indicate whether the component is
        /// in-process or out-of-process.
        /// true - in-process, false - out-of-process.
        /// </param>
        public ComObject(bool inProc)
        {
            // Find CLSID in the attribute above the class
            object[] attributes = this.GetType().GetCustomAttributes(
                typeof(ClsidAttribute), true);

            // Inherited lookup means a subclass of a decorated class reuses its parent's CLSID;
            // zero or several matches are rejected before any COM call.
            if (attributes.Length == 0)
                throw new ApplicationException("No ClsidAttribute found in the inheritance chain of ComObject");

            if (attributes.Length > 1)
                throw new ApplicationException("Only one ClsidAttribute is allowed");

            ClsidAttribute clsid = attributes[0] as ClsidAttribute;
            // The Guid constructor throws FormatException if the attribute string is not in the
            // xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx form.
            Guid clsidGUID = new Guid(clsid.Clsid);

            // CoCreateInstance errors are kept in m_hResult and never thrown, so callers must
            // check Loaded before using Unknown.
            m_hResult = Ole32Methods.CoCreateInstance(
                ref clsidGUID, null, inProc ? CLSCTX_INPROC_SERVER : CLSCTX_LOCAL_SERVER,
                ref IID_IUnknown, out m_object);
        }

        public object Unknown
        {
            get
            {
                return m_object;
            }
        }

        /// <summary>
        /// Gets the HResult returned by CoCreateInstance
        /// </summary>
        public uint HResult
        {
            get
            {
                return m_hResult;
            }
        }

        /// <summary>
        /// True if successfully connected to the COM server, false otherwise
        /// </summary>
        public bool Loaded
        {
            get
            {
                // Only S_OK (0) counts as loaded; other success codes such as S_FALSE (1) also
                // report false.
                return (m_hResult == 0);
            }
        }

        /// <summary>
        /// This will release the COM object
        /// </summary>
        public virtual void Dispose()
        {
            // Dispose may be called more than once; clearing m_object makes later calls do
            // nothing.
            if (m_object != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_object);
                m_object = null;
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// IE ComObject wrapper, created out-of-process.
    /// </summary>
    [Clsid("0002DF01-0000-0000-C000-000000000046")]
    public class IEComObject : ComObject
    {
        /// <summary>
        /// false selects CLSCTX_LOCAL_SERVER (4), so the object runs in its own process rather than
        /// inside this one.
        /// </summary>
        public IEComObject()
            : base(false)
        { }
    }
}
