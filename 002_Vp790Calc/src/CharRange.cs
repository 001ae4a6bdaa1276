/*
 * Serializable subclass of Range that declares no members of its own.
 */
using System;

namespace Vp790Calc
{
    [Serializable]
    public class CharRange:Range
    {

    }
}
