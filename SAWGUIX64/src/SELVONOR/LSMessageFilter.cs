/*
 * Intercepts one Windows message and asks the dialog owner to show itself normally, while holding
 * a reference on a native owner pointer until disposal.
 */
namespace SELVONOR
{
    using System;
    using System.Windows.Forms;

    public class LSMessageFilter : IMessageFilter, IDisposable
    {
        private GUIDlgSafe FOwner;
        private unsafe TLSOwner* m_pLSOwner;

        public unsafe LSMessageFilter(TLSOwner* pLSOwner, GUIDlgSafe aOwner)
        {
            this.m_pLSOwner = pLSOwner;
            if (this.m_pLSOwner != null)
            {
                Module1.AddRefLSOwner(this.m_pLSOwner);
            }
            this.FOwner = aOwner;
        }

        private unsafe void CleanUp()
        {
            if (this.m_pLSOwner != null)
            {
                Module1.ReleaseLSOwner(this.m_pLSOwner);
            }
            // Nulling the pointer keeps a second Dispose from releasing the reference again.
            this.m_pLSOwner = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.CleanUp();
            }
        }

        public virtual bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            bool flag = false;
            // Returning true consumes message 0x7f3 so it is not dispatched further; every other
            // message passes through untouched.
            if (m.Msg == 0x7f3)
            {
                flag = true;
                this.FOwner.DoShowNormal();
            }
            return flag;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
