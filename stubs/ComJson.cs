// Stand-in for the com.json library that homePanel imports; the game uses none of its members.
namespace com.json { internal static class Marker { } }
