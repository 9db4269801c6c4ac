using System;




using System.Windows.Forms;







namespace SAW{
    public partial class LSMessageFilter:IMessageFilter,IDisposable{
        private SELVONOR.GUIDlgCryptAby FOwner;

        private unsafe TLSStringList* m_pDropStringList;

        private unsafe TLSOwner* m_pLSOwner;

        private unsafe void FreeNativeObjects(){

            if (m_pDropStringList!=null){

                Module1.rhz(m_pDropStringList);

            }

            // Nulling after release makes a later call do nothing, so repeated Dispose never frees
            // the same native object twice.
            m_pDropStringList=null;

            if (m_pLSOwner!=null){

                Module1.rft(m_pLSOwner);

            }

            m_pLSOwner=null;

        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing){

            // Native objects are freed only on explicit Dispose; the false path releases nothing.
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
