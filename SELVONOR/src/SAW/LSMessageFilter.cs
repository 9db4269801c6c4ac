/*
 * Intercepts one specific window message and asks the owner dialog to show itself normally, while
 * holding two native pointers whose lifetimes this filter manages. The owner pointer is
 * reference-counted on construction, and both pointers are released together when the filter is
 * disposed.
 */
using System;




using System.Windows.Forms;







namespace SAW{
    public partial class LSMessageFilter:IMessageFilter,IDisposable{
        private SELVONOR.GUIDlgCryptAby FOwner;

        private unsafe TLSStringList* m_pDropStringList;

        private unsafe TLSOwner* m_pLSOwner;

        public unsafe LSMessageFilter(TLSOwner* pLSOwner,TLSStringList* pDropStringList,SELVONOR.GUIDlgCryptAby aOwner){

            m_pLSOwner=pLSOwner;

            if (m_pLSOwner!=null){

                // This reference is balanced by ReleaseLSOwner in FreeNativeObjects.
                Module1.AddRefLSOwner(m_pLSOwner);

            }

            // The list gets no added reference here, yet it is freed on dispose, so the filter
            // takes ownership of it.
            m_pDropStringList=pDropStringList;

            FOwner=aOwner;

        }

        public virtual bool PreFilterMessage(ref Message m){

            if (m.Msg==0x7F3){

                FOwner.DoShowNormal();

                // Returning true stops this message from being dispatched, and every other message
                // passes through.
                return true;

            }

            return false;

        }

        private unsafe void FreeNativeObjects(){

            if (m_pDropStringList!=null){

                Module1.FreeLSStringList(m_pDropStringList);

            }

            m_pDropStringList=null;

            if (m_pLSOwner!=null){

                Module1.ReleaseLSOwner(m_pLSOwner);

            }

            // Nulling both pointers makes a repeated Dispose call do nothing.
            m_pLSOwner=null;

        }

        protected virtual void Dispose(bool disposing){

            if (disposing){

                FreeNativeObjects();

            }

        }

        public void Dispose(){

            Dispose(true);

            System.GC.SuppressFinalize(this);

        }

    }

}
