/*
 * Unit tests that deserialize hand-written JSON replies into the library's Nominatim, nowcast and
 * forecast types and check the values that land in them. Yr replies are read with case-insensitive
 * options and Nominatim replies with default options. Coordinates arrive as strings and are parsed
 * with the invariant culture.
 */
using System.Globalization;
using System.Text.Json;
using Xunit;

namespace InfoPanel.MetYr.Tests
{
    public class NetTests
    {
        /// <summary>
        /// Shared by every Yr test, and the same settings the example program uses.
        /// </summary>
        private static readonly JsonSerializerOptions YrOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        /// <summary>
        /// Invariant culture keeps the dot in "59.91" a decimal separator on machines whose locale
        /// uses a comma.
        /// </summary>
        private static double Parse(string coordinate) => double.Parse(coordinate, CultureInfo.InvariantCulture);

        [Fact]
        public void NominatimReplyGivesPlacesWhoseCoordinatesParse()
        {
            var places = JsonSerializer.Deserialize<NominatimResult[]>("""[{"lat":"59.91","lon":"10.74"},{"lat":"60.39","lon":"5.33"}]""");

            Assert.Equal(new[] { 59.91, 10.74, 60.39, 5.33 }, new[] { Parse(places[0].lat), Parse(places[0].lon), Parse(places[1].lat), Parse(places[1].lon) });
        }

        [Fact]
        public void NowcastReplyFillsEveryValue()
        {
            // The second entry carries only air_temperature, which checks that a sparse entry next
            // to a full one still deserializes.
            var series = JsonSerializer.Deserialize<YrNowcast>("""
                {"properties":{"timeseries":[
                  {"time":"2026-12-13T14:00:00Z","data":{"instant":{"details":{"air_temperature":-2.5,"air_pressure_at_sea_level":1012.3,
                    "relative_humidity":81.4,"wind_speed":3.2,"wind_from_direction":215.0,"wind_speed_of_gust":6.1,"cloud_area_fraction":87.5}},
                    "next_1_hours":{"summary":{"symbol_code":"snow"},"details":{"precipitation_amount":0.4,"precipitation_category":"snow"}}}},
                  {"time":"2026-12-13T14:05:00Z","data":{"instant":{"details":{"air_temperature":-2.4}}}}]}}
                """, YrOptions).Properties.Timeseries;

            var details = series[0].data.instant.details;
            // time stays the raw string from the JSON, not a parsed timestamp.
            Assert.Equal("2026-12-13T14:00:00Z", series[0].time);
            Assert.Equal(new[] { -2.5, 1012.3, 81.4, 3.2, 215.0 },
                new[] { details.airTemperature, details.airPressureAtSeaLevel, details.relativeHumidity, details.windSpeed, details.windFromDirection });
            Assert.Equal(6.1, details.windSpeedOfGust);
            Assert.Equal(87.5f, details.cloudAreaFraction);
            // symbolCode and precipitationCategory both read "snow" here, but they come from
            // different objects: summary and details.
            Assert.Equal("snow", series[0].data.next1Hours.summary.symbolCode);
            Assert.Equal(0.4, series[0].data.next1Hours.details.precipitationAmount);
            Assert.Equal("snow", series[0].data.next1Hours.details.precipitationCategory);
            Assert.Equal(-2.4, series[1].data.instant.details.airTemperature);
        }

        [Fact]
        public void ForecastEntryWithOnlySixHourBlockLeavesNextHourNull()
        {
            var series = JsonSerializer.Deserialize<YrForecast>("""
                {"properties":{"timeseries":[
                  {"time":"2026-12-13T15:00:00Z","data":{"instant":{"details":{"air_temperature":1.0}},
                    "next_1_hours":{"summary":{"symbol_code":"cloudy"},"details":{"precipitation_amount":0.0}},
                    "next_6_hours":{"summary":{"symbol_code":"rain"},"details":{"precipitation_amount":2.1}}}},
                  {"time":"2026-12-20T00:00:00Z","data":{"instant":{"details":{"air_temperature":-4.0}},
                    "next_6_hours":{"summary":{"symbol_code":"clearsky_night"},"details":{"precipitation_amount":0.0}}}}]}}
                """, YrOptions).Properties.Timeseries;

            // The second entry has only a six-hour block, so its next1Hours stays null while
            // next6Hours is still filled.
            Assert.Equal(2.1, series[0].data.next6Hours.details.precipitationAmount);
            Assert.Null(series[1].data.next1Hours);
            Assert.Equal("clearsky_night", series[1].data.next6Hours.summary.symbolCode);
        }

        [Fact]
        public void NominatimCoordinateAsJsonNumberFailsWithDefaultOptions()
        {
            // A bare JSON number where a string coordinate is expected makes the default
            // serializer throw rather than convert it.
            Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<NominatimResult[]>("""[{"lat":59.91,"lon":"10.74"}]"""));
        }

        [Fact]
        public void AbsentKeysLeaveNull()
        {
            // An empty properties object leaves Timeseries null rather than empty, which is why
            // Print in the example guards with ?? [].
            Assert.Null(JsonSerializer.Deserialize<YrForecast>("""{"properties":{}}""", YrOptions).Properties.Timeseries);

            var data = JsonSerializer.Deserialize<YrNowcast>("""
                {"properties":{"timeseries":[{"time":"2026-12-13T14:00:00Z","data":{"instant":{"details":{"air_temperature":3.0}},
                  "next_1_hours":{"summary":{"symbol_code":"rain"},"details":{"precipitation_amount":0.2}}}}]}}
                """, YrOptions).Properties.Timeseries[0].data;
            // Gust and precipitation category are absent from this reply, so they stay null
            // instead of defaulting to zero or an empty string.
            Assert.Null(data.instant.details.windSpeedOfGust);
            Assert.Null(data.next1Hours.details.precipitationCategory);
        }
    }
}
