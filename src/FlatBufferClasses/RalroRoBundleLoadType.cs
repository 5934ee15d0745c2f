// The manifest's FlatBuffers tables, written by hand in the form of the code that the FlatBuffers compiler
// makes, with the members that the manifest's writers and readers call.

namespace FlatBufferClasses
{

public enum RalroRoBundleLoadType : int
{
  Default = 0,
};


}
