/*
 * Follows a report from a result page to a mail draft. Enviar on the result page opens the send
 * page, and that page's own Enviar writes an .eml file into the drafts folder under the test's
 * data folder. The tests read that file back to check the filled report, the attached logo and the
 * remembered address. Other tests check the alerts for a missing address and for a drafts folder
 * that cannot be created, and the contact picker built from contacts.txt.
 */
using System;
using System.IO;
using System.Linq;
using Welronia.Apps.BTgl.Pages;
using Xunit;

namespace Welronia.Apps.BTgl.Tests
{
    public class MailTests : AppTest
    {
        string Drafts => Path.Combine(DataFolder, "BTgl", "drafts");

        /// <summary>
        /// The drafts folder may not exist before the first send, so an absent folder counts as no
        /// drafts instead of making GetFiles throw.
        /// </summary>
        string[] DraftFiles => Directory.Exists(Drafts) ? Directory.GetFiles(Drafts, "*.eml") : new string[0];

        [Fact]
        public void ReportIsDraftedWithEveryPlaceholderFilledAndTheAddressIsRemembered()
        {
            CalculateGlobalComfort();
            Phone.Press("Enviar");
            Phone.Type(1, "tecnico@example.com");
            Phone.Type(2, "Oficina 3");
            Phone.Press("Enviar");

            // Single also fails unless exactly one draft was written.
            var draft = File.ReadAllText(DraftFiles.Single());
            Assert.StartsWith("To: tecnico@example.com\r\n", draft);
            // With no brace left, no template placeholder remained unfilled.
            Assert.DoesNotContain("{", draft);
            Assert.Contains("<p><b>Descripción</b>: Oficina 3</p>", draft);
            Assert.Contains("<h2>Bienestar térmico global</h2>", draft);
            Assert.Contains("PMV= -,74  PPD= 16,", draft);
            Assert.Contains("El ambiente térmico valorado se considera inconfortable o muy insatisfactorio.", draft);
            Assert.Contains("Temperatura radiante media (TRM)</b>: 22 ºC", draft);
            // The radiant temperature was typed directly, so the report leaves out the globe
            // temperature line.
            Assert.DoesNotContain("Temperatura del globo", draft);
            // The check covers the attachment's part headers and only the first characters of its
            // base64 body.
            Assert.Contains("Content-Disposition: attachment; filename=\"logo.png\"\r\nContent-Transfer-Encoding: base64\r\n\r\niVBORw0KGgo", draft);

            // Leaving and reopening the send page shows the address typed for the last send filled
            // back in.
            Phone.Press("Cancelar");
            Phone.Press("Enviar");
            Assert.Contains("[Correo electrónico: tecnico@example.com]", Screen());
        }

        [Fact]
        public void DraughtReportShowsTheVelocitysStandardDeviation()
        {
            OpenCalculation(2);
            Phone.Type(1, "22");
            Phone.Type(2, "0,2");
            Phone.Check(2);
            Phone.Type(4, "0,08");
            Phone.Press("Calcular");
            Phone.Press("Enviar");
            Phone.Type(1, "tecnico@example.com");
            Phone.Press("Enviar");

            var draft = File.ReadAllText(DraftFiles.Single());
            // The draught report lists Tu and the typed deviation as separate lines, each with its
            // unit.
            Assert.Contains("(T<sub>u</sub>)</b>: 40 %</p>", draft);
            Assert.Contains("Desviación estándar de la velociadad instantánea (T<sub>u</sub>)</b>: 0,08 m/s</p>", draft);
        }

        [Fact]
        public void SendingStopsWithAnAlertWithoutAnAddressOrADeviceThatCanSend()
        {
            OpenCalculation(3);
            Phone.Type(1, "3");
            Phone.Press("Calcular");
            Phone.Press("Enviar");

            // The address field is still empty, so this first Enviar must stop with the
            // required-address alert.
            Phone.Press("Enviar");
            Assert.Contains("[Alerta] Atención: El correo electrónico es obligatorio, por favor introduzca una dirección válida.", Output.ToString());

            // The mail composer cannot keep drafts under a file.
            var blocked = Path.Combine(DataFolder, "blocked");
            // A plain file where the drafts path needs a folder makes the drafts folder impossible
            // to create. The app must report this as a device that cannot send.
            Directory.CreateDirectory(DataFolder);
            File.WriteAllText(blocked, "");
            Environment.SetEnvironmentVariable("BTGL_DRAFTS_DIR", Path.Combine(blocked, "drafts"));
            try
            {
                Phone.Type(1, "tecnico@example.com");
                Phone.Press("Enviar");
            }
            finally
            {
                // The variable is process-wide, so finally clears it even when the send throws.
                // Test parallelization is off, so no other test sees the blocked path in the
                // meantime.
                Environment.SetEnvironmentVariable("BTGL_DRAFTS_DIR", null);
            }
            Assert.Contains("[Alerta] Atención: Este dispositivo no puede enviar correos electrónicos.", Output.ToString());
            // The default drafts folder stays empty, so no draft went there in place of the
            // blocked one.
            Assert.Empty(DraftFiles);
        }

        [Fact]
        public void ContactsAreGroupedNarrowedBySearchAndATapSetsTheAddress()
        {
            Directory.CreateDirectory(Path.Combine(DataFolder, "BTgl"));
            // Luis has two addresses and gets two rows. The nameless line and the line without
            // addresses never appear. Bea, with no last name, is grouped under B; the others are
            // grouped by their last name's initial, and rows are numbered across the groups.
            File.WriteAllLines(Path.Combine(DataFolder, "BTgl", "contacts.txt"), new[]
            {
                "Luis;Pérez;luis@example.com,lp@example.org",
                "Ana;García;ana@example.com",
                ";;nadie@example.com",
                "Bea;;bea@example.com",
                "Sin;Correo;"
            });
            OpenCalculation(3);
            Phone.Type(1, "3");
            Phone.Press("Calcular");
            Phone.Press("Enviar");

            Phone.Press("Seleccionar contacto");
            Assert.IsType<SearchContactsPage>(Phone.Screen);
            Assert.EndsWith("  [B]\n  1. Bea — bea@example.com\n  [G]\n  2. Ana García — ana@example.com\n"
                + "  [P]\n  3. Luis Pérez — luis@example.com\n  4. Luis Pérez — lp@example.org\n", Screen());

            // Lowercase "pér" finds Pérez, and numbering starts again at 1 in the narrowed list.
            Phone.Type(1, "pér");
            Assert.EndsWith("[Buscar: pér]\n  [P]\n  1. Luis Pérez — luis@example.com\n  2. Luis Pérez — lp@example.org\n", Screen());

            // Row 2 is Luis Pérez's second address, so the tap sets that address, not his first,
            // and returns to the send page.
            Phone.Tap(2);
            Assert.IsType<SendResultsPage>(Phone.Screen);
            Assert.Contains("[Correo electrónico: lp@example.org]", Screen());
        }
    }
}
