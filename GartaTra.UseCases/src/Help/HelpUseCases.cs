/*
 * Fetches the help questions from the help source's WordPress API and turns the outcome into a
 * (success, list, error message) tuple, so callers never see an exception or a null list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Sources;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Models.Network.Response;
using Microsoft.Maui.Controls;

namespace GartaTra.UseCases.Help;

public class HelpUseCases : IHelpUseCases
{
    private readonly IHelpSource _helpSource;

    public HelpUseCases(IHelpSource helpSource)
    {
        _helpSource = helpSource;
    }

    /// <summary>
    /// Se comunica con la api de wordpress para obtener las preguntas frecuentes disponibles 
    /// </summary>
    /// <returns>Retorna la respuesta de la peticion</returns>
    public async Task<(bool, List<Helps>, string)> GetHelps()
    {
        try
        {
            var (helpsResponse, errorWordPress) = await _helpSource.WordPressApi.GetHelps();

            // An error wins even if data also came back; a null message becomes "".
            if (errorWordPress is not null)
            {
                return (false, new List<Helps>(), errorWordPress.Message ?? "");
            }

            // No error and no data still counts as failure, with an empty message.
            if (helpsResponse is null)
            {
                return (false, new List<Helps>(), string.Empty);
            }

            return (true, helpsResponse, string.Empty);
        }
        catch (Exception e)
        {
            // If no crash reporter is registered, reporting is skipped and the exception message
            // is still returned.
            DependencyService.Get<IFirebaseCrashReporting>()?.Report(e);
            return (false, new List<Helps>(), e.Message);
        }
    }
}
