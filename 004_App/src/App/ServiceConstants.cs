namespace App
{
    class ServiceConstants
    {
		/// <summary>
		/// File name and service addresses are fixed at compile time; changing them needs a
		/// rebuild.
		/// </summary>
		internal const string DataFileName = "mixingsys.kbh";
		internal const string GetJobsWithIdUrl = "http://vendor.example/cloud/rallafen/download/get-jobs-with-id";
		internal const string MarkAsDoneUrl = "http://vendor.example/cloud/rallafen/download/mark-as-done";
		internal const string GetJobStatusUrl = "http://vendor.example/cloud/rallafen/download/get-job-status";
		internal const string CipherKey = "CIPHER_KEY_PLACEHOLDER";
		internal const string CipherIv = "CIPHER_IV_PLACEHOLDER";
	}
}
