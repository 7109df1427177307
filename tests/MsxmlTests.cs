/*
 * Each wrapper's offset 4 points to a holder, and only the holder set up to contain the interface
 * makes the Has functions true and the Get functions return it. With a null holder or the other
 * holder, every Has gives false and every Get gives null.
 */
using Xunit;
using W = I3497.@internal;

public unsafe class MsxmlTests {
    [Fact]
    public void WrappersGiveTheirInterfaceOnlyWhenHeld() {
        byte* face = Native.Alloc(4), held = Native.Alloc(4), empty = Native.Alloc(4), wrapper = Native.Alloc(8);
        Native.Put(held, 0, (int)face);
        foreach (int holder in new[] { 0, (int)empty, (int)held }) {
            Native.Put(wrapper, 4, holder);
            bool has = holder == (int)held;
            int got = has ? (int)face : 0;
            Assert.Equal(new[] { has, has, has }, new[] { Module1.HasNode((W.ei*)wrapper), Module1.HasAttributes((W.er*)wrapper), Module1.HasNodeList((W.es*)wrapper) });
            Assert.Equal(new[] { got, got, got, got }, new[] { (int)Module1.GetNode((W.ei*)wrapper), (int)Module1.GetAttributes((W.er*)wrapper),
                (int)Module1.GetNodeList((W.es*)wrapper), (int)Module1.GetDocument((W.eh*)wrapper) });
        }
    }
}
