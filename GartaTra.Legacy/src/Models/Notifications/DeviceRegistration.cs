/*
 * Object graph for a notification hub registration shaped like an Atom entry. The entry holds an
 * id, a title, published and updated times, a link and content, and the content has one slot for a
 * GCM registration description and one for an Apple registration description. Property names such
 * as p1etag and xmlnsp1 are kept exactly as written, with no attributes to rename them.
 */
using System;

namespace GartaTra.Legacy.Models.Notifications
{
    public class DeviceRegistration
    {
        public Entry entry { get; set; }
    }
    public class Entry
    {
        public string p1etag { get; set; }
        public string xmlnsp1 { get; set; }
        public string xmlns { get; set; }
        public string id { get; set; }
        public Title title { get; set; }
        public DateTime published { get; set; }
        public DateTime updated { get; set; }
        public Link link { get; set; }
        public Content content { get; set; }
    }

    public class Title
    {
        public string type { get; set; }
        public string text { get; set; }
    }

    public class Link
    {
        public string rel { get; set; }
        public string href { get; set; }
    }

    public class Content
    {
        public string type { get; set; }
        public Registrationdescription GcmRegistrationDescription { get; set; }
        public Registrationdescription AppleRegistrationDescription { get; set; }
    }

    /// <summary>
    /// One type fills both Content slots, so it carries both a GcmRegistrationId and a DeviceToken;
    /// Tags is held as a single string.
    /// </summary>
    public class Registrationdescription
    {
        public string xmlnsi { get; set; }
        public string xmlns { get; set; }
        public string ETag { get; set; }
        public DateTime ExpirationTime { get; set; }
        public string RegistrationId { get; set; }
        public string Tags { get; set; }
        public string GcmRegistrationId { get; set; }
        public string DeviceToken { get; set; }
    }
}
