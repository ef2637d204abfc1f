/*
 * Id-label pair for selection lists; ProjectId is optional and neither constructor sets it, so it
 * stays null unless assigned.
 */
using System;

namespace Prilarix.Application.Features.Common
{
    public class SelectlistResult
    {
        public SelectlistResult()
        {
        }

        public SelectlistResult(Guid id, string label)
        {
            Id = id;
            Label = label;
        }
         
        public Guid Id { get; set; }
        public Guid? ProjectId { get; set; }
        public string Label { get; set; }
    }
}
