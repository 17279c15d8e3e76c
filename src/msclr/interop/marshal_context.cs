using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        // list of objects to delete when context ends the
        // lifetime.
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            foreach (object o in _clean_up_list)
            {
                IDisposable d = o as IDisposable;
                if (d != null)
                    d.Dispose();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal unsafe class AnsiStringContextNode : context_node_base, IDisposable
    {
        // Unmanaged pointer to memory allocated by this
        // class.
        private sbyte* _ptr;

        private void Release()
        {
            UnmanagedString.Free(_ptr);
        }

        private void FreeMemory()
        {
            UnmanagedString.Free(_ptr);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose of allocated memory here.
                UnmanagedString.Free(_ptr);
            }
            else
            {
                FreeMemory();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal static unsafe class UnmanagedString
    {
        // Frees the unmanaged string that a context node holds.
        public static void Free(void* ptr)
        {
            if (ptr != null)
                Marshal.FreeHGlobal(new IntPtr(ptr));
        }
    }

    internal unsafe class UnicodeStringContextNode : context_node_base, IDisposable
    {
        // Unmanaged pointer to memory allocated by this
        // class.
        private IntPtr _ip;

        public UnicodeStringContextNode(char** _to_object, string _from_object)
        {
            // Step 1. Allocate the unmanaged string.
            _ip = Marshal.StringToHGlobalUni(_from_object);

            // Step 2. Assign the data pointer to
            // the unmanaged string pointer.
            *_to_object = (char*)_ip.ToPointer();
        }

        private void Release()
        {
            FreeMemory();
        }

        private void FreeMemory()
        {
            // Dispose of allocated memory here.
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeMemory();
            }
            else
            {
                FreeMemory();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
