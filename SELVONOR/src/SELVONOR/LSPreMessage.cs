/*
 * Registers nothing itself: a Windows Forms message filter that holds a counted reference to a
 * TLSOwner from construction until Dispose, and asks its WaitFrm to show itself normally when
 * message 0x7f3 arrives.
 */
using System;
using System.Windows.Forms;

namespace SELVONOR
{
    public class LSPreMessage : System.Windows.Forms.IMessageFilter, IDisposable
    {
        private unsafe TLSOwner* m_pLSOwner;
        private WaitFrm m_pOwner;

        public unsafe LSPreMessage(TLSOwner* pLSOwner, WaitFrm pOwner)
        {
            m_pLSOwner = pLSOwner;
            // A null pointer skips the add-ref, which matches the null check in ReleaseLSOwner, so
            // counts stay balanced.
            if (m_pLSOwner != null)
            {
                Module1.AddRefLSOwner(m_pLSOwner);
            }
            m_pOwner = pOwner;
        }

        private unsafe void ReleaseLSOwner()
        {
            if (this.m_pLSOwner != null)
            {
                Module1.ReleaseLSOwner(this.m_pLSOwner);
            }
            // Cleared after release so a repeated Dispose skips Module1.ReleaseLSOwner and the counted
            // reference is dropped only once.
            this.m_pLSOwner = null;
        }

        public virtual bool PreFilterMessage(ref Message m)
        {
            bool flag = false;
            // Returning true for this message keeps it from being dispatched further, while every
            // other message passes through untouched.
            if (m.Msg == 0x7f3)
            {
                flag = true;
                this.m_pOwner.DoShowNormal();
            }
            return flag;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The reference is released only on the disposing path.
                this.ReleaseLSOwner();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
