/*
 * Holds one comment on a route, with a long user id and a DateTime timestamp.
 */
using System;

namespace TaldeTec {
    public class RouteCommentDto {

        public int Id { get; set; }

        public long UserId { get; set; }
        public string UserName { get; set; }

        public int RouteId { get; set; }

        public DateTime DateTime { get; set; }

        public string Content { get; set; }
    }
}
