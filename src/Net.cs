/*
 * Plain data classes that System.Text.Json fills from JSON: a geocoding result with latitude and
 * longitude, and weather payloads built as Properties, then Timeseries, then data. Each data entry
 * has an instant reading and optional one-hour and six-hour outlooks. Members without a
 * JsonPropertyName attribute, such as Properties and Timeseries, bind to lowercase JSON keys only
 * if the deserializer matches names case-insensitively.
 */
namespace InfoPanel.MetYr
{
    public class NominatimResult
    {
        public NominatimResult() { }

        /// <summary>
        /// Both coordinates arrive as strings, so a caller must parse them before doing arithmetic,
        /// and should parse them culture-invariantly so that a decimal point is read the same way
        /// on every system locale.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("lat")]
        public string lat { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("lon")]
        public string lon { get; set; }
    }

    /// <summary>
    /// Has the same shape as YrForecast, so one parsing path over Properties.Timeseries can serve
    /// both payloads.
    /// </summary>
    public class YrNowcast
    {
        public YrNowcast() { }

        public YrWeatherProperties Properties { get; set; }
    }

    public class YrForecast
    {
        public YrForecast() { }

        public YrWeatherProperties Properties { get; set; }
    }

    public class YrWeatherProperties
    {
        public YrWeatherProperties() { }

        public YrTimeseries[] Timeseries { get; set; }
    }

    public class YrTimeseries
    {
        public YrTimeseries() { }

        /// <summary>
        /// The timestamp is kept as raw text, and any ordering or comparison needs it parsed first.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("time")]
        public string time { get; set; }

        public YrWeatherData data { get; set; }
    }

    public class YrWeatherData
    {
        public YrWeatherData() { }

        public YrWeatherInstantDetails instant { get; set; }

        /// <summary>
        /// A key missing from an entry leaves this null, so readers must check it before reaching
        /// summary or details.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("next_1_hours")]
        public YrWeatherNext1Hours next1Hours { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("next_6_hours")]
        public YrWeatherNext6Hours next6Hours { get; set; }
    }

    public class YrWeatherInstantDetails
    {
        public YrWeatherInstantDetails() { }

        public YrWeatherDetails details { get; set; }
    }

    public class YrWeatherDetails
    {
        public YrWeatherDetails() { }

        /// <summary>
        /// Air Temperature In Celsius
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("air_temperature")]
        public double airTemperature { get; set; }

        /// <summary>
        /// Air Pressure In hPa
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("air_pressure_at_sea_level")]
        public double airPressureAtSeaLevel { get; set; }

        /// <summary>
        /// Humidity in percent
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("relative_humidity")]
        public double relativeHumidity { get; set; }

        /// <summary>
        /// Wind Speed in meters-per-second
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("wind_speed")]
        public double windSpeed { get; set; }

        /// <summary>
        /// Wind Direction in degrees
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("wind_from_direction")]
        public double windFromDirection { get; set; }

        /// <summary>
        /// Wind Speed Of Gust in meters-per-second
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("wind_speed_of_gust")]
        public double? windSpeedOfGust { get; set; }

        /// <summary>
        /// Like the non-nullable doubles above, a missing key yields 0 here rather than null, and 0
        /// cannot be told apart from a real zero. Only windSpeedOfGust can signal absence.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("cloud_area_fraction")]
        public float cloudAreaFraction { get; set; }
    }

    public class YrWeatherNext1Hours
    {
        public YrWeatherNext1Hours() { }

        public YrWeatherSummary summary { get; set; }

        public YrWeatherNextDetails details { get; set; }
    }

    public class YrWeatherNext6Hours
    {
        public YrWeatherNext6Hours() { }

        public YrWeatherSummary summary { get; set; }

        public YrWeatherNextDetails details { get; set; }
    }

    public class YrWeatherSummary
    {
        public YrWeatherSummary() { }

        /// <summary>
        /// Stays null when the summary object omits the key.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("symbol_code")]
        public string symbolCode { get; set; }
    }

    public class YrWeatherNextDetails
    {
        public YrWeatherNextDetails() { }

        /// <summary>
        /// Precipitation
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("precipitation_amount")]
        public double? precipitationAmount { get; set; }

        /// <summary>
        /// A reference type, so this is null when the key is absent, while a missing
        /// precipitationAmount becomes a null double.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("precipitation_category")]
        public string precipitationCategory { get; set; }
    }
}
