/*
 * Checks how a frame's trial flag at +184 gates commands. With the flag set, OnTrialCommand shows
 * one trial message for 100, swallows 102 silently and passes 101. With it clear, 100 and 102 pass
 * untouched and qiu refuses its feature with the trial message.
 */
using Xunit;

public unsafe class TrialGateTests {
    [Fact]
    public void TrialCommandShowsMessageFor100AndSwallows102() {
        HWND__* hwnd = Module1.CreateWindowForCaller(null, 0, "#32770", "Main");
        byte* frame = Native.Alloc(188);
        Native.Put(frame, 16, (int)hwnd);
        // This byte switches trial mode on for the frame.
        Native.Put(frame, 184, 1);
        int boxes = Module1.MessageBoxes.Count;

        Assert.Equal(1, Module1.OnTrialCommand((I1129*)frame, 100));
        Assert.Equal(boxes + 1, Module1.MessageBoxes.Count);
        Assert.Contains("trial", Module1.MessageBoxes[boxes].Text);
        Assert.Equal(1, Module1.OnTrialCommand((I1129*)frame, 102));
        // Command 101 is not handled, so 0 lets it pass.
        Assert.Equal(0, Module1.OnTrialCommand((I1129*)frame, 101));
        Assert.Equal(boxes + 1, Module1.MessageBoxes.Count);
    }

    [Fact]
    public void OutsideTrialCommandsPassButTrialOnlyFeatureIsRefused() {
        byte* frame = Native.Alloc(188);
        Native.Put(frame, 16, (int)Module1.CreateWindowForCaller(null, 0, "#32770", "Main"));
        int boxes = Module1.MessageBoxes.Count;

        Assert.Equal(0, Module1.OnTrialCommand((I1129*)frame, 100));
        Assert.Equal(0, Module1.OnTrialCommand((I1129*)frame, 102));
        Assert.Equal(boxes, Module1.MessageBoxes.Count);
        // qiu returns 0 here and shows its own box.
        Assert.Equal(0, Module1.qiu((I1117*)frame, true));
        Assert.Equal(boxes + 1, Module1.MessageBoxes.Count);
        Assert.Contains("trial", Module1.MessageBoxes[boxes].Text);
    }
}
