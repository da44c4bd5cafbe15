/*
 * Project record holding identity, customer, organization, language pair, status, security flag
 * and timeline fields.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class Project
    {
        public Guid ProjectId { get; set; }

        public string Name { get; set; }

        public string ProjectDescription { get; set; }

        public Customer Customer { get; set; }

        public string CustomerName { get; set; }

        /// <summary>
        /// This field is not nullable, so it stays DateTime.MinValue when the JSON lacks it;
        /// DueDate, CompletedAt and PublishAt are nullable and stay null instead.
        /// </summary>
        public DateTime CreatedAt { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? DueDate { get; set; }

        public DateTime? CompletedAt { get; set; }

        public string CompletedBy { get; set; }

        public Guid OrganizationId { get; set; }

        public string OrganizationName { get; set; }

        public string OrganizationPath { get; set; }

        public string SourceLanguage { get; set; }

        public string TargetLanguage { get; set; }

        public ProjectStatus Status { get; set; }

        public bool IsSecure { get; set; }

        public DateTime? PublishAt { get; set; }
    }
}
