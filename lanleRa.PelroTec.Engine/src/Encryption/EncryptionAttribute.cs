/*
 * Marker attribute with no members, allowed on properties only.
 */
using System;

namespace lanleRa.PelroTec.Engine.Encryption
{
    [AttributeUsage(AttributeTargets.Property)]
    public class EncryptionAttribute : Attribute
    {
    }
}
