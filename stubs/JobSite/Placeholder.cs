// Stand-in for the job site's web service: filled by its own issue.
