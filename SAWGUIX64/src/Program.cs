/*
 * Runs the crypt dialog as the main form with a message filter that shares a newly created owner,
 * then removes and disposes the filter before releasing the owner.
 */
using System;
using System.Windows.Forms;

static unsafe class Program
{
    [STAThread]
    static void Main()
    {
        TLSOwner* pLSOwner = Module1.CreateLSOwner();
        SELVONOR.GUIDlgCryptAby aOwner = new SELVONOR.GUIDlgCryptAby();
        LSMessageFilter aFilter = new LSMessageFilter(pLSOwner, null, aOwner);
        Application.AddMessageFilter(aFilter);
        Application.Run(aOwner);
        Application.RemoveMessageFilter(aFilter);
        aFilter.Dispose();
        Module1.ReleaseLSOwner(pLSOwner);
    }
}
