/*
 * Declares a facility enum whose single member is zero.
 */
namespace CommonExceptions
{
    enum Facility
    {
        WSUSNetLibrary =0
    }
}
