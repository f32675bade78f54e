/*
 * Written for the build: puts a WebDispatchFormatter, for the direction given (Both unless
 * named), around the formatter of the operation it marks, telling it whether the operation takes
 * its body as a Stream.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using lanleRa.PelroTec.Wcf.Library.ServiceModel.Dispatcher;

namespace lanleRa.PelroTec.Wcf.Library.ServiceModel.Description
{
    [AttributeUsage(AttributeTargets.Method)]
    public class WebDispatchFormatterAttribute : Attribute, IOperationBehavior
    {
        public WebDispatchFormatter.FormatterDirection Direction { get; private set; }

        public WebDispatchFormatterAttribute()
            : this(WebDispatchFormatter.FormatterDirection.Both)
        {
        }

        public WebDispatchFormatterAttribute(WebDispatchFormatter.FormatterDirection direction)
        {
            Direction = direction;
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.Formatter = new WebDispatchFormatter(dispatchOperation.Formatter, Direction,
                operationDescription.Messages[0].Body.Parts.Any(part => part.Type == typeof(Stream)));
        }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
