// Stand-in for the connection states of the maker's RALVIDOR library, which is not here.
// It holds only the states that MainWindow's RE06 connection sets.
namespace RALVIDOR
{
    public static class Error_Messages
    {
        public enum _Status { idle, disconnected, undefined, connected, cancel }
    }
}
