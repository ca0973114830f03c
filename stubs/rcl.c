/* Stand-in for RCL.DLL and its server: runs the requests on PostgreSQL through libpq. */
#include <postgresql/libpq-fe.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* A handle indexes hosts; hosts[0] stays empty: handle 0 is no connection. */
static char hosts[9][300];

int RCLConnect(const char *host, int port)
{
	for (int i = 1; i < 9; i++)
		if (!hosts[i][0]) {
			snprintf(hosts[i], 300, "host=%s port=%d", host, port);
			return PQping(hosts[i]) == PQPING_OK ? i : (hosts[i][0] = 0);
		}
	return 0;
}

void RCLDisConnect(int conn)
{
	hosts[conn][0] = 0;
}

static void run(int conn, const char *sql, const char *p, const char *usr, const char *pswd, char **result)
{
	const char *keys[] = {"dbname", "user", "password", NULL}, *values[] = {hosts[conn], usr, pswd, NULL};
	PGconn *pg = *hosts[conn] ? PQconnectdbParams(keys, values, 1) : NULL;
	PGresult *r = PQstatus(pg) == CONNECTION_OK ? PQexecParams(pg, sql, 1, NULL, &p, NULL, NULL, 0) : NULL;
	const char *t = !pg ? "no connection" : PQresultStatus(r) == PGRES_TUPLES_OK ? PQgetvalue(r, 0, 0) : PQerrorMessage(pg);
	int n = strlen(t);
	char *b = malloc(n + 9);
	*(int *)(b + 4) = n;
	*result = strcpy(b + 8, t);
	PQclear(r);
	PQfinish(pg);
}

void RCLGetQueryDataS(int conn, const char *sql, const char *usr, const char *pswd, char **result)
{
	run(conn, "select query_to_xml($1,true,false,'')", sql, usr, pswd, result);
}

void RCLExecuteXMLS(int conn, const char *xml, char **result)
{
	run(conn, "select query_to_xml((xpath('string(/)', $1::xml))[1]::text,true,false,'')", xml, NULL, NULL, result);
}
