/*
 * Holds the data for creating an identification medium for a person on a hub: a required end of
 * validity, an optional start, and a list of authorization-group permissions that starts empty
 * rather than null. Each permission pairs a group ID with an optional time profile.
 */
using System;
using System.Collections.Generic;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class CreateVisitorIdentificationMediumDto
    {
        public List<GroupPermissionDto>     TargetedAuthorizationGroupPermissions   { get; set; } = new();
        public long                         VirtualNetworkHubId                     { get; set; }
        public long                         PersonId                                { get; set; }
        public DateTime?                    ValidFrom                               { get; set; }
        public required DateTime            ValidTo                                 { get; set; }

        public class GroupPermissionDto
        {
            public long    AuthorizationGroupId { get; set; }
            public long?  TimeProfileId         { get; set; }
        }
    }
}
