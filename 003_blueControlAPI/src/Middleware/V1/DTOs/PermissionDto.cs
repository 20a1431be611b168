/*
 * Derived types alone can construct it, since its constructor is protected; it holds a target
 * status and an optional previous status.
 */
namespace blueControlAPI.Middleware.V1.DTOs
{
    public class PermissionDto : BaseDataFieldsDto
    {
        protected PermissionDto() { }
        public PermissionStatus TargetStatus { get; set; }
        public PermissionStatus? PreviousStatus { get; set; }
    }
}
