public partial class LSMessageFilter : System.Windows.Forms.IMessageFilter, System.IDisposable
{
    private SELVONOR.GUIDlgCryptAby FOwner;
    private unsafe TLSStringList* m_pDropStringList;
    private unsafe TLSOwner* m_pLSOwner;
    /// <summary>
    /// Each pointer is nulled after release, so a repeated Dispose skips the release calls instead
    /// of freeing the same native memory twice.
    /// </summary>
    private unsafe void ReleaseNativeResources()
    {
        if (m_pDropStringList != null)
        {
            Module1.son(m_pDropStringList);
        }
        m_pDropStringList = null;
        if (m_pLSOwner != null)
        {
            Module1.smh(m_pLSOwner);
        }
        m_pLSOwner = null;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseNativeResources();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
