// Stand-in for the SimpleJSON library: its namespace, which three achievement clients import without using any of
// it; JSONNode is the library's node type, with none of its members, since nothing calls them.
namespace SimpleJSON
{
    public abstract class JSONNode
    {
    }
}
