/*
 * Base for data transfer objects: an id, created and changed timestamps, and an active flag.
 */
using System;

namespace ValteTra.Core.Dto
{
    public class BaseDto
    {
        public int Id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }
        public bool IsActive { get; set; }
    }
}
