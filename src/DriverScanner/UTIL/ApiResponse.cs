/*
 * Newtonsoft.Json shapes for a service reply: a boolean status and a list of data items, each with
 * ids, a MAC address, a message, timestamps, a device and an image. JsonProperty maps the
 * snake-case keys; data has no attribute and binds by its own name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace DriverScanner.UTIL
{
    public class ApiResponse
    {
        [JsonProperty("status")]
        public bool Status { get; set; }

        public List<DataItem> data { get; set; }
    }

    public class DataItem
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("user_id")]
        public string UserId { get; set; }

        [JsonProperty("product_id")]
        public int ProductId { get; set; }

        [JsonProperty("macaddress")]
        public string MacAddress { get; set; }

        [JsonProperty("mesg")]
        public string Message { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("updated_at")]
        public DateTime UpdatedAt { get; set; }

        [JsonProperty("device")]
        public string Device { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }
    }

}
