// Stand-in for the Twitter client library's client class: Module1.6.cs only casts a handle's target to it.
namespace ComiPoTwitterLib {
    public class Twitter { }
}
