using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DashBoard.Tests
{
    /// <summary>
    /// What every test shares: fresh demo databases, the one UI thread, and the answers given
    /// to message boxes and modal forms.
    /// </summary>
    public static class Ambiente
    {
        public static readonly List<string> Mensagens = new List<string>();
        public static DialogResult Resposta = DialogResult.OK;

        private static string pristina;
        private static readonly BlockingCollection<Action> fila = new BlockingCollection<Action>();
        private static Thread threadUi;
        private static Exception erroModal;
        private static readonly Dictionary<string, string> originais = new Dictionary<string, string>();

        /// <summary>Copies the demo databases into a new folder and points the program at it.</summary>
        public static string NovaBase()
        {
            if (pristina == null)
            {
                string raiz = typeof(Ambiente).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "RaizDoProjeto").Value;
                string destino = Path.Combine(Path.GetTempPath(), "dashboard-demo-" + Guid.NewGuid().ToString("N"));
                var p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(raiz, "stubs", "setup-databases.sh") + "\" \"" + destino + "\"") { UseShellExecute = false });
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("setup-databases.sh falhou");
                pristina = destino;
            }
            string pasta = Path.Combine(Path.GetTempPath(), "dashboard-test-" + Guid.NewGuid().ToString("N"));
            Copiar(pristina, pasta);
            Environment.SetEnvironmentVariable("ORACLE_STANDIN_DIR", Path.Combine(pasta, "oracle"));
            Environment.CurrentDirectory = pasta;
            foreach (var o in originais.ToList()) Config(o.Key, o.Value);
            originais.Clear();
            Mensagens.Clear();
            Resposta = DialogResult.OK;
            XtraMessageBox.AutoAnswer = texto => { Mensagens.Add(texto); return Resposta; };
            return pasta;
        }

        /// <summary>Changes an appSetting until the next NovaBase().</summary>
        public static void Config(string chave, string valor)
        {
            // Mono rebuilds AppSettings from the loaded configuration on every read (the first
            // read loads it): change it there.
            string original = ConfigurationManager.AppSettings[chave];
            object sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var config = (System.Configuration.Configuration)sistema.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sistema);
            if (!originais.ContainsKey(chave)) originais[chave] = original;
            config.AppSettings.Settings.Remove(chave);
            if (valor != null) config.AppSettings.Settings.Add(chave, valor);
        }

        private static void Copiar(string origem, string destino)
        {
            Directory.CreateDirectory(destino);
            foreach (string f in Directory.GetFiles(origem))
                File.Copy(f, Path.Combine(destino, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(origem))
                Copiar(d, Path.Combine(destino, Path.GetFileName(d)));
        }

        /// <summary>Runs the action on the UI thread that all tests share, and rethrows its failure.</summary>
        public static void Ui(Action acao)
        {
            if (threadUi == null)
            {
                threadUi = new Thread(() => { foreach (Action a in fila.GetConsumingEnumerable()) a(); }) { IsBackground = true };
                threadUi.SetApartmentState(ApartmentState.STA);
                threadUi.Start();
            }
            Exception erro = null;
            var fim = new ManualResetEventSlim();
            fila.Add(() =>
            {
                try { erroModal = null; acao(); if (erroModal != null) throw erroModal; }
                catch (Exception e) { erro = e; }
                finally { fim.Set(); }
            });
            if (!fim.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("a ação de UI não terminou");
            if (erro != null) throw new Exception(erro.Message, erro);
        }

        /// <summary>Lets pending WinForms events run.</summary>
        public static void Eventos()
        {
            for (int i = 0; i < 10; i++) Application.DoEvents();
        }

        /// <summary>When a form of type T is next shown (modally), runs f on it, then closes it if still open.
        /// Disposing the returned timer stops the wait.</summary>
        public static System.Windows.Forms.Timer AoAbrir<T>(Action<T> f) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                try { Eventos(); f(form); }
                catch (Exception ex) { erroModal = ex; }
                if (!form.IsDisposed && form.Visible) form.Close();
            };
            timer.Start();
            return timer;
        }

        /// <summary>A control or component of a form, by its field name.</summary>
        public static T C<T>(object form, string nome)
        {
            return (T)form.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Creates the form as frmHome does, shows it modally and runs the test on it.</summary>
        public static void Abrir<T>(Func<T> criar, Action<T> teste) where T : Form
        {
            Ui(() =>
            {
                T form = criar();
                AoAbrir<T>(teste);
                form.ShowDialog();
                form.Dispose();
            });
        }

        /// <summary>One value from the local settings file DBParametros.db of the test folder.</summary>
        public static string Local(string pasta, string sql)
        {
            using (var c = new SQLiteConnection("Data Source=" + Path.Combine(pasta, "DBParametros.db")))
            using (var cmd = new SQLiteCommand(sql, c))
            {
                c.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Clicks "Exportar .xlsx" and answers the save dialog (on Mono a Form of its own) with the
        /// given file. The program then opens the file with Process.Start, which Mono here cannot
        /// hand to a desktop program (it reports "Access denied"), so only the file is checked.
        /// </summary>
        public static void Exportar(Form f, string arquivo, string titulo)
        {
            Type dialogo = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
            typeof(Ambiente).GetMethod(nameof(Salvar), BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(dialogo).Invoke(null, new object[] { arquivo, titulo.Replace('/', '_') + ".xlsx" });
            C<SimpleButton>(f, "btnExcel").PerformClick();
            Eventos();
            Xunit.Assert.True(File.Exists(arquivo));
        }

        private static void Salvar<T>(string arquivo, string sugerido) where T : Form
        {
            AoAbrir<T>(d =>
            {
                ComboBox nome = d.Controls.OfType<ComboBox>().Single(c => c.Text.EndsWith(".xlsx"));
                Xunit.Assert.Equal(sugerido, nome.Text);
                nome.Text = arquivo;
                ((Button)d.AcceptButton).PerformClick();
            });
        }

        /// <summary>Presses Esc on a report, which closes it.</summary>
        public static void Esc(Form f)
        {
            Chamar(f, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Xunit.Assert.False(f.Visible);
        }

        /// <summary>Raises a control's event as the user's action does (its protected On... method), then lets it run.</summary>
        public static void Chamar(object alvo, string metodo, EventArgs e)
        {
            alvo.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(alvo, new object[] { e });
            Eventos();
        }
    }
}
