/*
 * Builds an electronics-simulation email request, placing the caller's strings into a fixed
 * sender, message type and template whose metadata carries the simulation details.
 */
using GartaTra.Legacy.Services.Models.Originacion;

namespace GartaTra.QuasaNex.ViewModels.Simulator;

public static class SendEmailHelper
{
    /// <summary>
    /// The email argument fills both the recipient and the template metadata, the template argument
    /// becomes DescripcionElectronico, and Direction is always empty; no argument is checked, so
    /// nulls pass straight through.
    /// </summary>
    public static ElectronicsSimulatorEmail GetEmailRequest(string email, string userName, string subject, string invoice, string typeSimulation, string iconSource, string template, string amount)
    {
        // Sender, message type and template id are constants, so every request uses one template
        // whatever typeSimulation holds.
        return new ElectronicsSimulatorEmail
        {
            Remitente = new EmailProperty
            {
                Email = "notifications@mail.example"
            },
            Destinatario = new EmailProperty
            {
                Email = email
            },
            DatosEmail = new EmailData
            {
                Asunto = subject
            },
            TipoMensaje = "EMAIL",
            Template = new EmailTemplate
            {
                Id = "65811f331b0452874b154808",
                Metadata = new MetadataProperty
                {
                    Name = userName,
                    Folio = invoice,
                    Email = email,
                    Direction = string.Empty,
                    TypeSimulation = typeSimulation,
                    IconoSimulation = iconSource,
                    DescripcionElectronico = template,
                    Amount = amount
                }
            }
        };
    }
}
