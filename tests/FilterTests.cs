/*
 * xUnit tests check every filter variant, from the SELVONOR assembly and from the SAWGUIX64
 * program through the extern alias. Each must ignore message 0x7F2, and on 0x7F3 it must show and
 * restore its minimized dialog. A further test checks that a filter holds one owner reference and
 * that disposing it twice frees its list only once.
 */
extern alias SAWGUIX64;

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELVONOR;
using Xunit;

public unsafe class FilterTests
{
    // Every filter here gets a null owner, so Dispose must also leave a null owner alone.
    static void AssertRestoresOn7F3(Form dialog, IMessageFilter filter)
    {
        // The nested usings dispose the filter first and then the dialog, even when an assertion
        // throws.
        using (dialog)
        using ((IDisposable)filter)
        {
            // The dialog is minimized and never shown, so it starts hidden and any later change
            // comes from the filter.
            dialog.WindowState = FormWindowState.Minimized;
            Message other = Message.Create(IntPtr.Zero, 0x7F2, IntPtr.Zero, IntPtr.Zero);
            // A message other than 0x7F3 must pass through unhandled and leave the dialog hidden.
            Assert.False(filter.PreFilterMessage(ref other));
            Assert.False(dialog.Visible);
            Message restore = Message.Create(IntPtr.Zero, 0x7F3, IntPtr.Zero, IntPtr.Zero);
            Assert.True(filter.PreFilterMessage(ref restore));
            Assert.True(dialog.Visible);
            Assert.Equal(FormWindowState.Normal, dialog.WindowState);
        }
    }

    [Fact]
    public void SafeDialogFilterRestoresDialog()
    {
        GUIDlgSafe dialog = new GUIDlgSafe();
        AssertRestoresOn7F3(dialog, new SELVONOR.LSMessageFilter(null, dialog));
    }

    [Fact]
    public void WaitFormPreMessageRestoresDialog()
    {
        WaitFrm dialog = new WaitFrm();
        AssertRestoresOn7F3(dialog, new SELVONOR.LSPreMessage(null, dialog));
    }

    [Fact]
    public void SawCryptFilterRestoresDialog()
    {
        GUIDlgCryptAby dialog = new GUIDlgCryptAby();
        AssertRestoresOn7F3(dialog, new SAW.LSMessageFilter(null, null, dialog));
    }

    [Fact]
    public void ProgramSafeDialogFilterRestoresDialog()
    {
        GUIDlgSafe dialog = new GUIDlgSafe();
        AssertRestoresOn7F3(dialog, new SAWGUIX64::SELVONOR.LSMessageFilter(null, dialog));
    }

    [Fact]
    public void ProgramWaitFormPreMessageRestoresDialog()
    {
        WaitFrm dialog = new WaitFrm();
        AssertRestoresOn7F3(dialog, new SAWGUIX64::SELVONOR.LSPreMessage(null, dialog));
    }

    [Fact]
    public void ProgramCryptFilterRestoresDialog()
    {
        GUIDlgCryptAby dialog = new GUIDlgCryptAby();
        AssertRestoresOn7F3(dialog, new SAWGUIX64::LSMessageFilter(null, null, dialog));
    }

    [DllImport("libc")]
    static extern int msync(IntPtr addr, UIntPtr length, int flags);

    static bool IsMapped(IntPtr page)
    {
        // msync fails on an unmapped range, so a return of 0 is taken to mean the 4096-byte page
        // is still mapped.
        return msync(page, (UIntPtr)4096, 1) == 0;
    }

    [Fact]
    public void FilterHoldsOneOwnerReferenceAndFreesDropListOnce()
    {
        TLSOwner* pLSOwner = Module1.CreateLSOwner();
        // A block this large gets a mapping of its own, which is gone once the block is freed.
        TLSStringList* pList = (TLSStringList*)Marshal.AllocHGlobal(64 << 20);
        // Clearing the low 12 bits rounds down to the page start, so 0x7f001010 becomes
        // 0x7f001000.
        IntPtr page = (IntPtr)((long)pList & ~4095L);
        Assert.True(IsMapped(page));
        SAW.LSMessageFilter filter = new SAW.LSMessageFilter(pLSOwner, pList, null);
        // The filter takes its own reference, which raises the count from 1 to 2.
        Assert.Equal(2, pLSOwner->RefCount);
        filter.Dispose();
        Assert.False(IsMapped(page));
        // A second free of the list would crash the process in the C allocator.
        filter.Dispose();
        // Two Dispose calls drop only one reference, which leaves 1 for the test's own release.
        Assert.Equal(1, pLSOwner->RefCount);
        Module1.ReleaseLSOwner(pLSOwner);
    }
}
