/*
 * Attribute that only stores the description string given when it is applied.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    class FunctionAttribute : System.Attribute
    {
        private string Description;
        public FunctionAttribute(string description)
        {
            Description = description;
        }
    }

   
}
