/*
 * Command-line example that reads a saved JSON reply from a file and prints it. The first argument
 * picks how the text is read: as an array of Nominatim places, printing each latitude and
 * longitude, or as a nowcast or forecast. For a nowcast or forecast, each time series entry goes
 * through Print as one line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.Json;
using InfoPanel.MetYr;

if (args.Length != 2 || args[0] is not ("nominatim" or "nowcast" or "forecast"))
{
    Console.WriteLine("usage: dotnet run --project example -- nominatim|nowcast|forecast FILE");
    return 1;
}

// Invariant culture makes double.Parse accept dot decimals such as "59.91" and makes printed
// numbers use dots, whatever the machine locale is.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
string json = File.ReadAllText(args[1]);
var yrOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

if (args[0] == "nominatim")
{
    foreach (var place in JsonSerializer.Deserialize<NominatimResult[]>(json))
        Console.WriteLine($"lat {double.Parse(place.lat)} lon {double.Parse(place.lon)}");
}
else if (args[0] == "nowcast")
    Print(JsonSerializer.Deserialize<YrNowcast>(json, yrOptions).Properties);
else
    Print(JsonSerializer.Deserialize<YrForecast>(json, yrOptions).Properties);
return 0;

static void Print(YrWeatherProperties properties)
{
    // A missing properties object or time series prints nothing instead of throwing.
    foreach (var entry in properties?.Timeseries ?? [])
    {
        var details = entry.data.instant.details;
        var line = $"{entry.time} {details.airTemperature} C, humidity {details.relativeHumidity} %, wind {details.windSpeed} m/s from {details.windFromDirection}";
        if (details.windSpeedOfGust is double gust)
            line += $", gust {gust} m/s";
        if (entry.data.next1Hours is YrWeatherNext1Hours next1)
            line += $", next hour {next1.summary.symbolCode} {next1.details.precipitationAmount} mm";
        if (entry.data.next6Hours is YrWeatherNext6Hours next6)
            line += $", next 6 hours {next6.summary.symbolCode}";
        Console.WriteLine(line);
    }
}
