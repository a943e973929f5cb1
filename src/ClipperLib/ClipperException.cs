/*
 * Exception that carries only a description message, passed straight to the base Exception.
 */
using System;

namespace ClipperLib
{
    internal class ClipperException: Exception
    {
        public ClipperException(String description):base (description){}
    }
}
