public partial class LSMessageFilter : System.Windows.Forms.IMessageFilter, System.IDisposable
{
    /// <summary>
    /// The dialog restored on message 0x7F3; it must be non-null whenever that message reaches the
    /// filter.
    /// </summary>
    private SELVONOR.GUIDlgCryptAby FOwner;
    /// <summary>
    /// Owned by the filter once passed in, with no reference count, so Dispose frees it outright;
    /// null means no list.
    /// </summary>
    private unsafe TLSStringList* m_pDropStringList;
    private unsafe TLSOwner* m_pLSOwner;
    /// <summary>
    /// Takes one owner reference, which Dispose gives back.
    /// </summary>
    public unsafe LSMessageFilter(TLSOwner* pLSOwner, TLSStringList* pDropStringList, SELVONOR.GUIDlgCryptAby aOwner)
    {
        m_pLSOwner = pLSOwner;
        if (m_pLSOwner != null)
        {
            Module1.AddRefLSOwner(m_pLSOwner);
        }
        m_pDropStringList = pDropStringList;
        FOwner = aOwner;
    }

    public virtual bool PreFilterMessage(ref System.Windows.Forms.Message m)
    {
        // Every other message returns false and is dispatched as usual.
        if (m.Msg == 0x7f3)
        {
            FOwner.DoShowNormal();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each pointer is nulled after release, so a repeated Dispose skips the release calls instead
    /// of freeing the same native memory twice.
    /// </summary>
    private unsafe void ReleaseNativeResources()
    {
        if (m_pDropStringList != null)
        {
            Module1.FreeLSStringList(m_pDropStringList);
        }
        m_pDropStringList = null;
        if (m_pLSOwner != null)
        {
            Module1.ReleaseLSOwner(m_pLSOwner);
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
