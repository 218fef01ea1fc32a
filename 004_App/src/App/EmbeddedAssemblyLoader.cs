/*
 * Loads a second assembly that ships as a manifest resource of the executing assembly, and serves
 * resource lookups from it. The static constructor runs on first use, for example through
 * EnsureLoaded. It hooks both resolve events, then loads by a synthetic name. OnAssemblyResolve
 * recognizes that name and answers with bytes read from the resource of the same name.
 */
namespace App {
	using System;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;

	#region Embedded assemblies
	internal class EmbeddedAssemblyLoader {
		static readonly Assembly embeddedAssembly;

		static EmbeddedAssemblyLoader() {
		   // Initialize the event handlers
			AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
			// Both handlers are attached before Assembly.Load below, because that load depends on
			// OnAssemblyResolve to supply the bytes.
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;

			// Get this assembly
			Assembly executingAssembly = Assembly.GetExecutingAssembly();

			// Build the path to the embedded assemblies	
			string resourceName = GetEmbeddedResourceName(executingAssembly);

			// Load assembly
			embeddedAssembly = Assembly.Load(resourceName);
		}

		/// <summary>
		/// Has no body; calling it forces the static constructor to run if it has not run yet.
		/// </summary>
		internal static void EnsureLoaded() { }

		static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args) {
			Assembly executingAssembly = Assembly.GetExecutingAssembly();

			// Build the path to the embedded assemblies	
			string resourceName = GetEmbeddedResourceName(executingAssembly);

			// Requests whose names do not start with the synthetic name get null, which leaves
			// them to normal resolution.
			if (args.Name.StartsWith(resourceName)) {
				// Read assembly from embedded resource and load
				Stream resourceStream = executingAssembly.GetManifestResourceStream(resourceName);
				byte[] assemblyBytes = EmbeddedResourceReader.ReadBytes(97L, resourceStream);
				return Assembly.Load(assemblyBytes);
			}

			return null;
		}

		static string GetEmbeddedResourceName(Assembly assembly) {
			string name = assembly.FullName;

			int commaIndex = name.IndexOf(',');

			if (commaIndex >= 0) {
				name = name.Substring(0, commaIndex);
			}

			return name + '&' + '&';
		}

		static Assembly OnResourceResolve(object sender, ResolveEventArgs args) {
			// While the static constructor is still loading, the field is null, so every lookup
			// returns null.
			if (embeddedAssembly != null) {
				foreach (string resource in embeddedAssembly.GetManifestResourceNames()) {
					if (resource == args.Name) {
						return embeddedAssembly;
					}
				}
				return null;
			}
			return embeddedAssembly;
		}
	}
	#endregion
}
